/*
 * Tests clsSMTPEmail against a netDumbster server on the loopback address at a random port, then
 * reads back what it received. xUnit builds a new instance for each test, so every test gets its
 * own server, a mailer pointed at that port and a temp folder. Dispose stops the server before the
 * base class deletes the folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Text;
using netDumbster.smtp;
using Xunit;

namespace SendEmail.Tests
{
    public class SMTPEmailTests : AttachmentFolderTests
    {
        private readonly SimpleSmtpServer objServer = Configuration.Configure().WithAddress(IPAddress.Loopback).WithRandomPort().Build();
        private readonly clsSMTPEmail objSMTPEmail;

        public SMTPEmailTests()
        {
            objSMTPEmail = new clsSMTPEmail("localhost", objServer.Configuration.Port.ToString(), "user", "secret", "False", "N");
        }

        public override void Dispose()
        {
            objServer.Stop();
            base.Dispose();
        }

        private MailMessage ReceivedMessage()
        {
            // Exactly one received mail is required, and its raw data is parsed to inspect the
            // body and attachments.
            Assert.Equal(1, objServer.ReceivedEmailCount);
            return MailMessageMimeParser.ParseMessage(objServer.ReceivedEmail[0].Data);
        }

        [Fact]
        public void MailSendAttachesEveryFileInTheFolder()
        {
            // The subfolder checks that a folder send attaches files only, so the expected names
            // stay one.txt and two.txt.
            Directory.CreateDirectory(Path.Combine(sFolder, "sub"));

            // The recipients have a space after a semicolon and a trailing semicolon, and the
            // subject is padded; the asserts expect two addresses and "Report".
            string strResult = objSMTPEmail.MailSend("me@x.test", "a@x.test; b@x.test;", "  Report  ", new StringBuilder("<b>Body</b>"), sFolder);

            Assert.Equal("", strResult);
            MailMessage objMessage = ReceivedMessage();
            Assert.Equal(new[] { "a@x.test", "b@x.test" }, objServer.ReceivedEmail[0].ToAddresses.Select(a => a.Address));
            Assert.Matches("(?m)^Subject: Report\r?$", objServer.ReceivedEmail[0].Data);
            Assert.True(objMessage.IsBodyHtml);
            Assert.Contains("<b>Body</b>", objMessage.Body);
            // Names are sorted because directory enumeration order is not guaranteed.
            Assert.Equal(new[] { "one.txt", "two.txt" }, objMessage.Attachments.Select(a => a.Name).OrderBy(n => n));
            // The attached files are released once the mail is sent.
            File.Open(sFirstFile, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
        }

        [Fact]
        public void MailSendFileAttachesTheListedFiles()
        {
            // The blank entry and the missing file are skipped, and the listed order is kept
            // because this assert does not sort.
            string[] sAttachmentPath = { sFirstFile, " ", Path.Combine(sFolder, "missing.txt"), sSecondFile };

            string strResult = objSMTPEmail.MailSendFile("me@x.test", "a@x.test", "Report", new StringBuilder("Body"), sAttachmentPath);

            Assert.Equal("", strResult);
            Assert.Equal(new[] { "one.txt", "two.txt" }, ReceivedMessage().Attachments.Select(a => a.Name));
            File.Open(sSecondFile, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
            // The connection is closed after each mail, so netDumbster, which serves one at a
            // time, takes the next one.
            Assert.Equal("", objSMTPEmail.MailSendFile("me@x.test", "a@x.test", "Again", new StringBuilder("Body"), new string[0]));
        }

        [Fact]
        public void ErrorsAreReturnedAndNothingIsSent()
        {
            Assert.Equal("To Email Id is blank", objSMTPEmail.MailSend("me@x.test", " ", "Report", new StringBuilder("Body"), sFolder));
            Assert.Equal("To Email Id is blank", objSMTPEmail.MailSendFile("me@x.test", "", "Report", new StringBuilder("Body"), new[] { sFirstFile }));
            // An unusable From address gives back error text rather than throwing.
            Assert.NotEqual("", objSMTPEmail.MailSend("no address", "a@x.test", "Report", new StringBuilder("Body"), sFolder));
            Assert.Equal(0, objServer.ReceivedEmailCount);
            // A non-numeric port fails inside the constructor, before any send.
            Assert.Throws<FormatException>(() => new clsSMTPEmail("localhost", "twenty-five", "user", "secret", "False", "N"));
        }
    }
}
