/*
 * Checks the two client mailers by calling them and then reading back what the MSMAPI and Domino
 * types recorded. The Outlook message comes from MAPIMessagesClass.Outbox and the Lotus Notes memo
 * from NotesDocument.SentMemos, each taken as the last entry. The temp folder and its two files
 * come from AttachmentFolderTests.
 */
using System.IO;
using System.Text;
using Xunit;

// The stand-ins keep what was sent in static lists, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SendEmail.Tests
{
    public class ClientEmailTests : AttachmentFolderTests
    {
        [Fact]
        public void OutLookMailSendAttachesEveryExistingFile()
        {
            // A blank entry and a path to a file that does not exist sit between the real files;
            // the expected count of two shows both are skipped and the order is kept.
            string[] sAttachmentPath = { sFirstFile, " ", Path.Combine(sFolder, "missing.txt"), sSecondFile };

            string strResult = new clsOutLookEmail().MailSend("me@x.test", "a@x.test", "Report", new StringBuilder("Body text"), sAttachmentPath);

            Assert.Equal("", strResult);
            MSMAPI.MAPIMessagesClass objMessage = MSMAPI.MAPIMessagesClass.Outbox[^1];
            Assert.Equal("a@x.test", objMessage.RecipAddress);
            Assert.Equal("Report", objMessage.MsgSubject);
            Assert.Equal("Body text", objMessage.MsgNoteText);
            Assert.Equal(2, objMessage.AttachmentCount);
            // AttachmentIndex picks which attachment AttachmentPathName returns.
            objMessage.AttachmentIndex = 0;
            Assert.Equal(sFirstFile, objMessage.AttachmentPathName);
            objMessage.AttachmentIndex = 1;
            Assert.Equal(sSecondFile, objMessage.AttachmentPathName);
        }

        [Fact]
        public void LotusNotesMailSendRoutesMemoToEveryRecipient()
        {
            string[] sAttachmentPath = { sFirstFile, sSecondFile };

            string strResult = new clsLotusNotesEmail().MailSend("secret", "me@x.test", "a@x.test,b@x.test", "Report", new StringBuilder("Body text"), sAttachmentPath);

            Assert.Equal("", strResult);
            Domino.NotesDocument objMemo = Domino.NotesDocument.SentMemos[^1];
            Assert.Equal("memo", objMemo.Items["Form"].Value);
            Assert.Equal("Report", objMemo.Items["Subject"].Value);
            Domino.NotesRichTextItem objBody = (Domino.NotesRichTextItem)objMemo.Items["Body"];
            Assert.Equal("Body text", objBody.Text.ToString());
            Assert.Equal(new[] { sFirstFile, sSecondFile }, objBody.EmbeddedFiles);
            // The comma-separated recipient string reaches Send as a two-element array.
            Assert.Equal(new[] { "a@x.test", "b@x.test" }, (string[])objMemo.Recipients);
        }
    }
}
