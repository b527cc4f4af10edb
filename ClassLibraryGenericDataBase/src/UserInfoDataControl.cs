/*
 * Represents one notification contact (email, SMS, auxiliary phone and Twitter credentials) and
 * converts it to and from an XML node and a UserInfo table row. The parameterless and XML
 * constructors give the contact a generated ID and empty strings. The XML constructor then
 * overlays whatever child elements the node holds, while the DataRow constructor sets every field
 * from the row's columns. XML element names come from the private XmlTag enum and column names
 * from UserInfoTableControl.FieldName, so renaming a member of either changes the stored format.
 * ActionList is written by neither format.
 */
using System;
using System.Xml;
using System.Data;
using System.Collections.Generic;
using ClassLibraryBase;

namespace ClassLibraryGenericDataBase
{
    public class UserInfoDataControl
    {
        public long ID { get; set; }
        public string UserName { get; set; }

        public List<MsgActionDataControl> ActionList { get; private set; } // for msg processing purpose

        public string EmailAddress { get; set; }
        /// <summary>
        /// IsNullOrEmpty makes these checks hold for null as well as empty values. SMS needs both
        /// the phone and the SMS address, and Twitter needs both the token and the secret.
        /// </summary>
        public bool IsEmailAvailable { get { return !string.IsNullOrEmpty(EmailAddress); } }

        public string SmsPhone { get; set; }
        public string SmsEmail { get; set; }
        public string SmsProviderID { get; set; }
        public bool IsSmsAvailable { get { return !string.IsNullOrEmpty(SmsPhone) && !string.IsNullOrEmpty(SmsEmail); } }

        public string AuxPhone { get; set; }

        public string Note { get; set; }

        public string TwitterToken { get; set; }
        public string TwitterSecret { get; set; }
        public bool IsTiwtterAvailable { get { return !string.IsNullOrEmpty(TwitterToken) && !string.IsNullOrEmpty(TwitterSecret); } }

        public override string ToString()
        {
            return UserName;
        }

        private static readonly object IdLock = new object();
        private static long LastId = 0;

        /// <summary>
        /// Returns the current epoch millisecond unless it is not past the last ID handed out; in
        /// that case it returns the last ID plus one. For example, three calls in millisecond 5000
        /// yield 5000, 5001 and 5002, and a call at 5001 then yields 5003. The lock keeps two
        /// threads from reading the same LastId.
        /// </summary>
        private static long NextId()
        {
            lock (IdLock)
            {
                long Now = AccessoryLibrary.EpochMilli(DateTime.Now);
                LastId = Now > LastId ? Now : LastId + 1;
                return LastId;
            }
        }

        public UserInfoDataControl()
        {
            // A new contact takes the current time in epoch milliseconds as its ID. Contacts
            // created in the same millisecond get the next free value, so each ID stays unique.
            ID = NextId();
            UserName = string.Empty;
            EmailAddress = string.Empty;
            SmsPhone = string.Empty;
            SmsEmail = string.Empty;
            SmsProviderID = string.Empty;
            AuxPhone = string.Empty;
            TwitterToken = string.Empty;
            TwitterSecret = string.Empty;

            ActionList = new List<MsgActionDataControl>();
        }

        ///
        /// for XML
        /// 

        private enum XmlTag
        { 
            None,

            UserID,
		 	UserName,
	        EmailAddress,
            SmsPhone,
            SmsEmail,
            SmsProviderID,
	        AuxPhone,
            TwitterToken,
            TwitterSecret,

            End
        }

        public UserInfoDataControl(XmlControlBase XmlCtrl, XmlNode UserInfoNode)
        {
            ID = NextId();
            UserName = string.Empty;
            EmailAddress = string.Empty;
            SmsPhone = string.Empty;
            SmsEmail = string.Empty;
            SmsProviderID = string.Empty;
            AuxPhone = string.Empty;
            TwitterToken = string.Empty;
            TwitterSecret = string.Empty;

            ActionList = new List<MsgActionDataControl>();

            PopFromXML(XmlCtrl, UserInfoNode);
        }

        /// <summary>
        /// Walks the node's direct children and matches their names case-sensitively against
        /// XmlTag. A name that fails to parse leaves Tag at None, so unknown elements are ignored.
        /// A field with no matching child keeps its present value, which is also the value each
        /// GetItemValue call receives.
        /// </summary>
        public void PopFromXML(XmlControlBase XmlCtrl, XmlNode UserInfoNode)
        {
            for (XmlNode Node = UserInfoNode.FirstChild; Node != null; Node = Node.NextSibling)
            {
                XmlTag Tag = XmlTag.None;
                Enum.TryParse(Node.Name, out Tag);

                switch (Tag)
                {
                    // The ID is stored under the element name UserID, which PushToXML also writes,
                    // so the two methods round-trip.
                    case XmlTag.UserID: ID = XmlControlBase.GetItemValue(Node, ID); break;
                    case XmlTag.UserName: UserName = XmlControlBase.GetItemValue(Node, UserName); break;
                    case XmlTag.EmailAddress: EmailAddress = XmlControlBase.GetItemValue(Node, EmailAddress); break;
                    case XmlTag.SmsPhone: SmsPhone = XmlControlBase.GetItemValue(Node, SmsPhone); break;
                    case XmlTag.SmsEmail: SmsEmail = XmlControlBase.GetItemValue(Node, SmsEmail); break;
                    case XmlTag.SmsProviderID: SmsProviderID = XmlControlBase.GetItemValue(Node, SmsProviderID); break;
                    case XmlTag.AuxPhone: AuxPhone = XmlControlBase.GetItemValue(Node, AuxPhone); break;
                    case XmlTag.TwitterToken: TwitterToken = XmlControlBase.GetItemValue(Node, TwitterToken); break;
                    case XmlTag.TwitterSecret: TwitterSecret = XmlControlBase.GetItemValue(Node, TwitterSecret); break;
                }
            }
        }

        /// <summary>
        /// Writes every field except Note and ActionList, one element per XmlTag member between
        /// None and End.
        /// </summary>
        public void PushToXML(XmlControlBase XmlCtrl, XmlNode UserInfoNode)
        {
            XmlCtrl.UpdateXmlElement(UserInfoNode, XmlTag.UserID, ID);
            XmlCtrl.UpdateXmlElement(UserInfoNode, XmlTag.UserName, UserName);
            XmlCtrl.UpdateXmlElement(UserInfoNode, XmlTag.EmailAddress, EmailAddress);
            XmlCtrl.UpdateXmlElement(UserInfoNode, XmlTag.SmsPhone, SmsPhone);
            XmlCtrl.UpdateXmlElement(UserInfoNode, XmlTag.SmsEmail, SmsEmail);
            XmlCtrl.UpdateXmlElement(UserInfoNode, XmlTag.SmsProviderID, SmsProviderID);
            XmlCtrl.UpdateXmlElement(UserInfoNode, XmlTag.AuxPhone, AuxPhone);
            XmlCtrl.UpdateXmlElement(UserInfoNode, XmlTag.TwitterToken, TwitterToken);
            XmlCtrl.UpdateXmlElement(UserInfoNode, XmlTag.TwitterSecret, TwitterSecret);
        }

        ///
        /// for DataRow
        /// 

        public UserInfoDataControl(DataRow DataRow)
        {
            try
            {
                // A missing column, or an ID that is not a boxed Int64 (DBNull included), throws
                // here and lands in the catch.
                ID = (Int64)DataRow[UserInfoTableControl.FieldName.ID.ToString()];
                // SQL Server NChar columns are padded with spaces to their fixed length, hence the
                // Trim. A DBNull column becomes an empty string through ToString.
                UserName = DataRow[UserInfoTableControl.FieldName.UserName.ToString()].ToString().Trim();
                EmailAddress = DataRow[UserInfoTableControl.FieldName.EmailAddress.ToString()].ToString().Trim();
                SmsPhone = DataRow[UserInfoTableControl.FieldName.SmsPhone.ToString()].ToString().Trim();
                SmsEmail = DataRow[UserInfoTableControl.FieldName.SmsEmail.ToString()].ToString().Trim();
                SmsProviderID = DataRow[UserInfoTableControl.FieldName.SmsProviderID.ToString()].ToString().Trim();
                AuxPhone = DataRow[UserInfoTableControl.FieldName.AuxPhone.ToString()].ToString().Trim();
                TwitterToken = DataRow[UserInfoTableControl.FieldName.TwitterToken.ToString()].ToString().Trim();
                TwitterSecret = DataRow[UserInfoTableControl.FieldName.TwitterSecret.ToString()].ToString().Trim();

                ActionList = new List<MsgActionDataControl>();

            }
            catch
            {
                // UserInfoDataList drops any contact whose ID is below zero, so this value marks
                // the row as unusable.
                ID = -1; // reserved value
            }
        }

        /// <summary>
        /// Values are written untrimmed; the NChar columns pad them again when stored.
        /// </summary>
        public void PushToDataRow(DataRow DataRow)
        {
            DataRow[UserInfoTableControl.FieldName.ID.ToString()] = ID;
            DataRow[UserInfoTableControl.FieldName.UserName.ToString()] = UserName;
            DataRow[UserInfoTableControl.FieldName.EmailAddress.ToString()] = EmailAddress;
            DataRow[UserInfoTableControl.FieldName.SmsPhone.ToString()] = SmsPhone;
            DataRow[UserInfoTableControl.FieldName.SmsEmail.ToString()] = SmsEmail;
            DataRow[UserInfoTableControl.FieldName.SmsProviderID.ToString()] = SmsProviderID;
            DataRow[UserInfoTableControl.FieldName.AuxPhone.ToString()] = AuxPhone;
            DataRow[UserInfoTableControl.FieldName.TwitterToken.ToString()] = TwitterToken;
            DataRow[UserInfoTableControl.FieldName.TwitterSecret.ToString()] = TwitterSecret;
        }
    }
}
