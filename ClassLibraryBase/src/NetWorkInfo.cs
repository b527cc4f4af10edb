/*
 * Network connection settings: address, port, user name, password and SocketOperateType. Every
 * constructor sets UserName and PassWord to empty unless they are passed, and OperateType to
 * SocketClient unless it is passed.
 */
using System;
using System.Net.Sockets;

namespace ClassLibraryBase
{
    public struct NetWorkInfo
    {
        public string IpAddress;
        public Int32 IpPort;

        public string UserName;
        public string PassWord;

        public SocketOperateType OperateType;

        /// <summary>
        /// The Dummy argument is ignored; address and port get fixed defaults.
        /// </summary>
        public NetWorkInfo(object Dummy)
        {
            IpAddress = "127.0.0.1";
            IpPort = 4001;

            UserName = string.Empty;
            PassWord = string.Empty;

            OperateType = SocketOperateType.SocketClient;
        }

        public NetWorkInfo(string IpAddress, Int32 IpPort)
        {
            this.IpAddress = IpAddress;
            this.IpPort = IpPort;

            this.UserName = string.Empty;
            this.PassWord = string.Empty;

            OperateType = SocketOperateType.SocketClient;
        }
        public NetWorkInfo(string IpAddress, Int32 IpPort, SocketOperateType OperateType)
        {
            this.IpAddress = IpAddress;
            this.IpPort = IpPort;

            this.UserName = string.Empty;
            this.PassWord = string.Empty;

            this.OperateType = OperateType;
        }

        /// <summary>
        /// Credentials are stored as given, including null.
        /// </summary>
        public NetWorkInfo(string IpAddress, Int32 IpPort, string UserName, string PassWord)
        {
            this.IpAddress = IpAddress;
            this.IpPort = IpPort;

            this.UserName = UserName;
            this.PassWord = PassWord;

            OperateType = SocketOperateType.SocketClient;
        }
    }
}
