/*
 * Event data holding either a single char or a string command; Type records which constructor was
 * used.
 */
using System;
using ClassLibraryBase;

namespace JalmeRa
{
    public class RemtoeControlCommandEventArgs : EventArgs
    {
        public enum DataType
        {
            Char,
            String
        }
        public char CharData { get; private set; }

        public string StrData { get; private set; }

        /// <summary>
        /// Only the property matching Type is set; the other stays at its default, '\0' for
        /// CharData or null for StrData.
        /// </summary>
        public RemtoeControlCommandEventArgs.DataType Type { get; private set; }

        public RemtoeControlCommandEventArgs(char CharData)
        {
            this.CharData = CharData;
            Type = RemtoeControlCommandEventArgs.DataType.Char;
        }

        public RemtoeControlCommandEventArgs(string StrData)
        {
            this.StrData = StrData;
            Type = RemtoeControlCommandEventArgs.DataType.String;
        }
    }
}
