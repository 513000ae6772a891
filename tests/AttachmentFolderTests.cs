using System;
using System.IO;

namespace SendEmail.Tests
{
    /// <summary>
    /// Description	: A temp folder holding two files to attach, deleted after each test
    /// </summary>
    public abstract class AttachmentFolderTests : IDisposable
    {
        protected readonly string sFolder = Directory.CreateTempSubdirectory().FullName;
        protected readonly string sFirstFile, sSecondFile;

        protected AttachmentFolderTests()
        {
            sFirstFile = Path.Combine(sFolder, "one.txt");
            sSecondFile = Path.Combine(sFolder, "two.txt");
            File.WriteAllText(sFirstFile, "one");
            File.WriteAllText(sSecondFile, "two");
        }

        public virtual void Dispose()
        {
            Directory.Delete(sFolder, true);
        }
    }
}
