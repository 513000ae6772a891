// Stand-in for the MSMAPI interop (the MAPI session and message controls) of a desktop mail
// client, which these machines lack. It holds only the members that clsOutLookEmail calls, and a
// sent message is kept in MAPIMessagesClass.Outbox instead of being handed to a mail client.
using System.Collections.Generic;

namespace MSMAPI
{
    #region MAPI Session Class
    /// <summary>
    /// Description	: Stand-in for the MAPI session control
    /// </summary>
    public class MAPISessionClass
    {
        private static int intLastSessionID;

        public int SessionID { get; private set; }

        /// <summary>
        /// Description			: Signs on to the default profile, giving the session a new ID
        /// </summary>
        public void SignOn()
        {
            SessionID = ++intLastSessionID;
        }

        /// <summary>
        /// Description			: Signs off, so the session no longer has an ID
        /// </summary>
        public void SignOff()
        {
            SessionID = 0;
        }
    }
    #endregion

    #region MAPI Messages Class
    /// <summary>
    /// Description	: Stand-in for the MAPI messages control
    /// </summary>
    public class MAPIMessagesClass
    {
        /// <summary>
        /// Description	: The client's outbox: every message handed to Send
        /// </summary>
        public static List<MAPIMessagesClass> Outbox = new List<MAPIMessagesClass>();

        private List<string> lstAttachmentPath = new List<string>();

        public int SessionID { get; set; }
        public int RecipIndex { get; set; }
        public string RecipAddress { get; set; }
        public string MsgSubject { get; set; }
        public string MsgNoteText { get; set; }
        public int AttachmentIndex { get; set; }

        public int AttachmentCount
        {
            get { return lstAttachmentPath.Count; }
        }

        /// <summary>
        /// Description			: Path of the attachment at AttachmentIndex; setting it at index
        ///                       AttachmentCount adds an attachment
        /// </summary>
        public string AttachmentPathName
        {
            get { return lstAttachmentPath[AttachmentIndex]; }
            set
            {
                if (AttachmentIndex == lstAttachmentPath.Count)
                    lstAttachmentPath.Add(value);
                else
                    lstAttachmentPath[AttachmentIndex] = value;
            }
        }

        /// <summary>
        /// Description			: Starts a new, empty message
        /// </summary>
        public void Compose()
        {
            RecipIndex = 0;
            RecipAddress = "";
            MsgSubject = "";
            MsgNoteText = "";
            AttachmentIndex = 0;
            lstAttachmentPath = new List<string>();
        }

        /// <summary>
        /// Description			: Sends the message, that is, keeps it in the outbox
        /// </summary>
        public void Send(object oDialog)
        {
            Outbox.Add(this);
        }
    }
    #endregion
}
