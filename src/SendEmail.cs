/*
 * Sends one email through one of three transports: an Outlook MAPI session, a Lotus Notes session,
 * or an SMTP server through System.Net.Mail. Each send method builds a message from a subject, a
 * StringBuilder body, recipients and attachment paths, then sends it. It returns an empty string
 * on success or the trimmed exception message when the try block fails, so callers test for an
 * empty result rather than catch exceptions. The three classes share no state. The SMTP class
 * parses its server settings once in the constructor, and both of its send methods use them.
 */
using System;
using System.Text;

using System.Net.Mail;
using System.Net;

using System.IO;
using Domino;

namespace SendEmail
{
    #region Outlook Email Class
    /// <summary>
    /// Description	: This program is used to send Email using OutLook
    /// </summary>
    public class clsOutLookEmail
    {
        /// <summary>
        /// Outlook Constructor
        /// Description	: Outlook Constructor
        /// </summary>
        public clsOutLookEmail()
        {
        }

        /// <summary>
        /// Description			: Method to Send Email
        /// Return Value		: Success or Fail
        /// </summary>
        public string MailSend(string sFromAddress, string sToEmailID, string sSubject, StringBuilder sBody, string[] sAttachmentPath)
        {
            // An empty result means success; any exception message caught below replaces it.
            string strResult = "";
            MSMAPI.MAPISessionClass objMAPISessionObj = null;
            try
            {

                // The session is declared outside the try block so that the finally block can sign
                // it off even when a later step throws.
                objMAPISessionObj = new MSMAPI.MAPISessionClass();
                MSMAPI.MAPIMessagesClass objMAPIMessageObj = new MSMAPI.MAPIMessagesClass();

                objMAPISessionObj.SignOn();
                // The message only works inside a signed-on session, so it takes the session's id
                // before Compose is called.
                objMAPIMessageObj.SessionID = objMAPISessionObj.SessionID;
                objMAPIMessageObj.Compose();
                // Only recipient slot 0 is used, so one address string is set for the whole
                // message.
                objMAPIMessageObj.RecipIndex = 0;
                objMAPIMessageObj.MsgSubject = sSubject;
                // A null array makes this Length check throw, and the catch turns that into the
                // returned message; blank or nonexistent paths are skipped without error.
                if (sAttachmentPath.Length > 0)
                {
                    for (int jCnt = 0; jCnt < sAttachmentPath.Length; jCnt++)
                    {
                        if (sAttachmentPath[jCnt].Trim() != "")
                        {
                            if (System.IO.File.Exists(sAttachmentPath[jCnt].Trim()))
                            {
                                // Setting the index to the current count opens a new attachment
                                // slot at the end, so each existing file is appended rather than
                                // overwriting the previous one.
                                objMAPIMessageObj.AttachmentIndex = objMAPIMessageObj.AttachmentCount;
                                objMAPIMessageObj.AttachmentPathName = sAttachmentPath[jCnt].Trim();
                            }
                        }
                    }
                }

                objMAPIMessageObj.RecipAddress = sToEmailID;
                objMAPIMessageObj.MsgNoteText = sBody.ToString();
                objMAPIMessageObj.Send(null);
                // Reaching this point means Send did not throw, so the result stays empty to
                // signal success.
                strResult = "";
            }
            catch (Exception ex)
            {
                // Failures from SignOn, Compose, attachment setup or Send all end up here as text
                // instead of propagating.
                strResult = ex.Message.Trim();
            }
            finally
            {
                // The session that SignOn opened is closed whether or not the mail was sent.
                if (objMAPISessionObj != null && objMAPISessionObj.SessionID != 0) objMAPISessionObj.SignOff();
            }
            return strResult;
        }

    }
    #endregion
    #region Lotus Email Class
    /// <summary>
    /// Description	: This program is used to send Email using Lotus Notes
    /// </summary>
    public class clsLotusNotesEmail
    {
        /// <summary>
        /// clsLotusNotesEmail Constructor
        /// Description	: clsLotusNotesEmail Constructor
        /// </summary>
        public clsLotusNotesEmail()
        {
        }


        /// <summary>
        /// Description			: Method to Send Email
        /// Return Value		: Success or Fail
        /// </summary>
        public string MailSend(string sLotusPassword, string sFromAddress, string sToEmailID, string sSubject, StringBuilder sBody, string[] sAttachmentPath)
        {
            // An empty result means success; the catch below fills it with the exception text
            // otherwise.
            string strResult = "";
            NotesSession session = null;
            NotesDatabase db = null;
            NotesDbDirectory dir = null;
            try
            {
                session = new NotesSessionClass();
                // The password is passed straight to session initialisation; a wrong password
                // throws, and the caller receives the exception message.
                session.Initialize(sLotusPassword);
                dir = session.GetDbDirectory("");
                // Recipients are comma separated here, unlike the semicolons used by the SMTP
                // class, and each entry is passed on exactly as split, without trimming.
                string[] sToMail = sToEmailID.Split(',');
                // The string array is boxed as an object because the Notes Send call takes its
                // recipient list as a by-reference variant.
                Object recipients = sToMail;


                // The memo is created in the mail database that the directory object opens.
                NotesDatabase maildb = dir.OpenMailDatabase();
                NotesDocument memo = maildb.CreateDocument();
                // The date is stored as text in the short date format of the current culture.
                memo.ReplaceItemValue("postDate", System.DateTime.Now.ToShortDateString());
                memo.ReplaceItemValue("Form", "memo");
                //Set subject (optional, required for manual memo).
                memo.ReplaceItemValue("Subject", sSubject);

                //A rich text item will look better than a text item.
                NotesRichTextItem body = memo.CreateRichTextItem("Body");
                // The whole StringBuilder is appended as one text run to the rich text Body item.
                body.AppendText(sBody.ToString());
                // Attachments are embedded into the same rich text item after the body text, so
                // they appear below it; blank or missing paths are skipped.
                if (sAttachmentPath.Length > 0)
                {
                    for (int jCnt = 0; jCnt < sAttachmentPath.Length; jCnt++)
                    {
                        if (sAttachmentPath[jCnt].Trim() != "")
                        {
                            if (System.IO.File.Exists(sAttachmentPath[jCnt].Trim()))
                            {
                                body.EmbedObject(Domino.EMBED_TYPE.EMBED_ATTACHMENT, "", sAttachmentPath[jCnt].Trim(), "");
                            }
                        }
                    }
                }
                // The first argument is false, so the memo is sent without storing its form in the
                // document.
                memo.Send(false, ref recipients);

            }
            catch (Exception ex)
            {
                // As in the other classes, the trimmed message of any failure becomes the return
                // value.
                strResult = ex.Message.Trim();
            }
            finally
            {
                if (session != null) session = null;
                if (db != null) db = null;
                if (dir != null) dir = null;
            }
            return strResult;
        }
    }

    #endregion

    #region SMTP Email Class
    /// <summary>
    /// Description	: This program is used to send Email using SMTP
    /// </summary>
	public class clsSMTPEmail
	{
        /// <summary>
        /// Server settings are fixed at construction and shared by MailSend and MailSendFile.
        /// </summary>
        private string strHost, strUserName, strPassword;
        private int intPort;
        bool bEnableSSL, bDeliveryThroughIIS;

        /// <summary>
        /// Description			: Constructor
        /// </summary>
        public clsSMTPEmail(string strSMTPHost, string strSMTPPort, string strSMTPUserName, string strSMTPPassword, string strEnableSSL, string strDeliveryThroughIIS)
        {
            strHost = strSMTPHost;
            // Convert.ToInt32 returns 0 for null and throws FormatException for non-numeric text;
            // because this runs in the constructor, that exception reaches the caller.
            intPort = Convert.ToInt32(strSMTPPort);
            strUserName = strSMTPUserName;
            strPassword = strSMTPPassword;
            // Convert.ToBoolean accepts only "True" or "False", ignoring case, so a value such as
            // "Y" throws here.
            bEnableSSL = Convert.ToBoolean(strEnableSSL);
            // Only an exact, case-sensitive "Y" selects IIS pickup delivery; "y" or anything else
            // means direct network delivery.
            if (strDeliveryThroughIIS == "Y")
                bDeliveryThroughIIS = true;
            else
                bDeliveryThroughIIS = false;
        }

         /// <summary>
        /// Description			: Method to Send Email
        /// Return Value		: Success or Fail
        /// </summary>
        public string MailSend(string sFromAddress, string sToEmailID, string sSubject, StringBuilder sBody, string sAttachmentPath)
        {
            string strResult = "";
            try
            {
                // A blank recipient string skips sending and returns a fixed message instead of an
                // exception text.
                if (sToEmailID.Trim() != "")
                {
                    using System.Net.Mail.MailMessage mailMessage = new System.Net.Mail.MailMessage();
                    mailMessage.Priority = MailPriority.High;
                    // The body is treated as HTML, so any markup in the StringBuilder is rendered
                    // by the mail client.
                    mailMessage.IsBodyHtml = true;
                    mailMessage.Subject = sSubject.Trim();
                    mailMessage.Body = sBody.ToString();

                    if (sAttachmentPath.Trim() != "")
                    {
                        // Here the attachment argument is a folder, not a file list: every file
                        // directly inside it is attached and subfolders are ignored; a missing
                        // folder means no attachments.
                        if (System.IO.Directory.Exists(sAttachmentPath.Trim()))
                        {
                            string[] oFileName = System.IO.Directory.GetFiles(sAttachmentPath.Trim());
                            if (oFileName.Length > 0)
                            {
                                for (int i = 0; i < oFileName.Length; i++)
                                {
                                    mailMessage.Attachments.Add(new Attachment(oFileName[i]));
                                }
                            }
                        }
                    }

                    // An invalid sender address throws FormatException, which the catch returns as
                    // the result.
                    mailMessage.From = new MailAddress(sFromAddress);

                    string[] strToEmailArray = sToEmailID.Split(';');

                    // A single address yields one element and falls to the else branch, which adds
                    // the string as given.
                    if (strToEmailArray.Length > 1)
                    {

                        for (int i = 0; i < strToEmailArray.Length; i++)
                        {
                            if (strToEmailArray[i].Trim() != "")
                                mailMessage.To.Add(new MailAddress(strToEmailArray[i].Trim()));
                        }
                    }
                    else
                        mailMessage.To.Add(new MailAddress(sToEmailID));

                    using SmtpClient smtpClient = new SmtpClient();
                    smtpClient.Host = strHost;
                    smtpClient.Port = intPort;
                    // Credentials are always attached, even when the user name and password are
                    // empty.
                    smtpClient.Credentials = new NetworkCredential(strUserName, strPassword);
                    smtpClient.EnableSsl = bEnableSSL;
                    // With IIS pickup the message is written to the IIS pickup folder instead of
                    // being sent through a connection to the host and port.
                    if (bDeliveryThroughIIS)
                        smtpClient.DeliveryMethod = SmtpDeliveryMethod.PickupDirectoryFromIis;
                    else
                        smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;
                    // The using declarations dispose the client and the message at the end of this
                    // block, which also releases the file handles held by attachments.
                    smtpClient.Send(mailMessage);
                    strResult = "";
                }
                else
                {
                    strResult = "To Email Id is blank";

                }
            }
            catch (Exception ex)
            {
                strResult = ex.Message.Trim();
            }
            return strResult;
        }

        /// <summary>
        /// Works like MailSend, except that attachments come as an explicit list of file paths
        /// instead of every file in one folder.
        /// </summary>
        public string MailSendFile(string sFromAddress, string sToEmailID, string sSubject, StringBuilder sBody, string[] sAttachmentPath)
        {
            string strResult = "";
            try
            {
                if (sToEmailID.Trim() != "")
                {
                    using System.Net.Mail.MailMessage mailMessage = new System.Net.Mail.MailMessage();
                    mailMessage.Priority = MailPriority.High;
                    mailMessage.IsBodyHtml = true;
                    mailMessage.Subject = sSubject.Trim();
                    mailMessage.Body = sBody.ToString();

                    // Each entry is trimmed and checked for existence; blank or missing paths are
                    // skipped, and a null entry throws on Trim and becomes the returned message.
                    if (sAttachmentPath.Length > 0)
                    {
                        for (int jCnt = 0; jCnt < sAttachmentPath.Length; jCnt++)
                        {
                            if (sAttachmentPath[jCnt].Trim() != "")
                            {
                                if (System.IO.File.Exists(sAttachmentPath[jCnt].Trim()))
                                {
                                    mailMessage.Attachments.Add(new Attachment(sAttachmentPath[jCnt].Trim()));
                                }
                            }
                        }
                    }

                    mailMessage.From = new MailAddress(sFromAddress);

                    // Recipient parsing matches MailSend: semicolon separated, blank parts
                    // skipped, and a single address is added untrimmed.
                    string[] strToEmailArray = sToEmailID.Split(';');

                    if (strToEmailArray.Length > 1)
                    {

                        for (int i = 0; i < strToEmailArray.Length; i++)
                        {
                            if (strToEmailArray[i].Trim() != "")
                                mailMessage.To.Add(new MailAddress(strToEmailArray[i].Trim()));
                        }
                    }
                    else
                        mailMessage.To.Add(new MailAddress(sToEmailID));


                    using SmtpClient smtpClient = new SmtpClient();
                    smtpClient.Host = strHost;
                    smtpClient.Port = intPort;
                    smtpClient.Credentials = new NetworkCredential(strUserName, strPassword);
                    smtpClient.EnableSsl = bEnableSSL;
                    // Delivery follows the same Y flag chosen in the constructor.
                    if (bDeliveryThroughIIS)
                        smtpClient.DeliveryMethod = SmtpDeliveryMethod.PickupDirectoryFromIis;
                    else
                        smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;
                    smtpClient.Send(mailMessage);
                    strResult = "";
                }
                else
                {
                    strResult = "To Email Id is blank";

                }
            }
            catch (Exception ex)
            {
                // Exceptions from attachment loading, address parsing or sending all come back as
                // the trimmed message.
                strResult = ex.Message.Trim();
            }
            return strResult;
        }
	}
    #endregion

}
