/*
 * Uses the four send methods against local receivers and prints what each one kept. A netDumbster
 * SMTP server on the loopback address receives both SMTP sends. The Outlook send lands in the
 * static MSMAPI outbox and the Lotus Notes send lands in the static list of sent Domino memos, and
 * each is read back as the last entry of its list. A temp folder with two small text files
 * supplies the attachments for all four sends and is deleted at the end.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using netDumbster.smtp;

namespace SendEmail.Example
{
    #region Example Class
    /// <summary>
    /// Description	: Sends one mail through each of the four ways and prints what arrived
    /// </summary>
    public class clsExample
    {
        public static void Main()
        {
            SimpleSmtpServer objServer = Configuration.Configure().WithAddress(IPAddress.Loopback).WithRandomPort().Build();
            string sFolder = Directory.CreateTempSubdirectory().FullName;
            string[] sAttachmentPath = { Path.Combine(sFolder, "one.txt"), Path.Combine(sFolder, "two.txt") };
            // Each file is written with its own name as content, so one.txt holds "one.txt".
            foreach (string sFile in sAttachmentPath)
                File.WriteAllText(sFile, Path.GetFileName(sFile));

            // The port goes in as text, taken from the port the server picked.
            clsSMTPEmail objSMTPEmail = new clsSMTPEmail("localhost", objServer.Configuration.Port.ToString(), "user", "secret", "False", "N");
            // MailSend takes a folder and attaches its files, while MailSendFile on the next line
            // takes explicit paths; both SMTP calls separate recipients with semicolons.
            PrintResult("SMTP MailSend", objSMTPEmail.MailSend("me@x.test", "a@x.test;b@x.test", "Folder", new StringBuilder("Every file in the folder"), sFolder));
            PrintResult("SMTP MailSendFile", objSMTPEmail.MailSendFile("me@x.test", "a@x.test;b@x.test", "Files", new StringBuilder("The listed files"), sAttachmentPath));
            // Ordering by subject prints "Files" before "Folder"; each message's raw data is
            // parsed again to count its MIME attachments.
            foreach (SmtpMessage objMessage in objServer.ReceivedEmail.OrderBy(m => m.Subject))
                Console.WriteLine("  arrived at the SMTP server: to " + string.Join(", ", objMessage.ToAddresses.Select(a => a.Address)) + ", subject " + objMessage.Subject + ", " + MailMessageMimeParser.ParseMessage(objMessage.Data).Attachments.Count + " attachments");

            PrintResult("Outlook MailSend", new clsOutLookEmail().MailSend("me@x.test", "a@x.test;b@x.test", "Outlook", new StringBuilder("Through the mail client"), sAttachmentPath));
            // [^1] takes the newest outbox entry, which is the message just sent when nothing else
            // sent in between.
            MSMAPI.MAPIMessagesClass objMAPIMessage = MSMAPI.MAPIMessagesClass.Outbox[^1];
            string sMAPIFileNames = "";
            // Attachments are read through a cursor: setting AttachmentIndex selects the path that
            // AttachmentPathName returns.
            for (int jCnt = 0; jCnt < objMAPIMessage.AttachmentCount; jCnt++)
            {
                objMAPIMessage.AttachmentIndex = jCnt;
                sMAPIFileNames += " " + Path.GetFileName(objMAPIMessage.AttachmentPathName);
            }
            Console.WriteLine("  kept in the outbox: to " + objMAPIMessage.RecipAddress + ", subject " + objMAPIMessage.MsgSubject + ", files" + sMAPIFileNames);

            // The Notes mailer takes the password first and separates recipients with commas, not
            // semicolons.
            PrintResult("Lotus Notes MailSend", new clsLotusNotesEmail().MailSend("secret", "me@x.test", "a@x.test,b@x.test", "Lotus Notes", new StringBuilder("Through the Notes client"), sAttachmentPath));
            Domino.NotesDocument objMemo = Domino.NotesDocument.SentMemos[^1];
            Domino.NotesRichTextItem objBody = (Domino.NotesRichTextItem)objMemo.Items["Body"];
            // Send keeps the recipients as object, so they are cast back to the string array the
            // mailer passed.
            Console.WriteLine("  kept as a sent memo: to " + string.Join(", ", (string[])objMemo.Recipients) + ", subject " + objMemo.Items["Subject"].Value + ", files " + string.Join(" ", objBody.EmbeddedFiles.Select(Path.GetFileName)));

            // The server is stopped first, then the recursive delete removes the folder with both
            // text files.
            objServer.Stop();
            Directory.Delete(sFolder, true);
        }

        /// <summary>
        /// Description			: Prints "sent" for an empty result, else the text returned
        /// </summary>
        private static void PrintResult(string sJob, string strResult)
        {
            // The send methods return an empty string on success and error text otherwise, as the
            // tests check.
            Console.WriteLine(sJob + ": " + (strResult == "" ? "sent" : strResult));
        }
    }
    #endregion
}
