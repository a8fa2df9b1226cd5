// Stand-in for the cloud web service (the web reference EZ_Builder.com.valratia.www.WebService that
// Properties/Settings names). It keeps each account's projects as files in a local folder,
// <application data>/EZ-Builder/Cloud/<user name>/<file id>_<project name>.EZB; an account is made on
// its first use, and its password is kept beside its projects and checked on every call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace EZ_Builder.com.valratia.www
{
    public class CloudFile
    {
        public int Id;
        public string Name;
        public DateTime Modified;
    }

    public class WebService
    {
        public string Folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "EZ-Builder", "Cloud");

        public CloudFile[] GetFileList(string username, string password)
        {
            List<CloudFile> files = new List<CloudFile>();
            foreach (string path in Directory.GetFiles(Account(username, password), "*.EZB"))
            {
                string name = Path.GetFileNameWithoutExtension(path);
                int i = name.IndexOf('_');
                files.Add(new CloudFile { Id = int.Parse(name.Substring(0, i)), Name = name.Substring(i + 1), Modified = File.GetLastWriteTime(path) });
            }
            return files.OrderBy(f => f.Id).ToArray();
        }

        public string GetFile(string username, string password, int fileId)
        {
            string path = Find(Account(username, password), fileId);
            if (path == null)
                throw new Exception("No project " + fileId + " in this account");
            return File.ReadAllText(path);
        }

        /// <summary>Saves the project under its id, or under a new one when fileId is -1 or unknown; returns the id.</summary>
        public int SaveFile(string username, string password, int fileId, string name, string content)
        {
            string folder = Account(username, password);
            string old = Find(folder, fileId);
            if (old != null)
                File.Delete(old);
            else
                fileId = GetFileList(username, password).Select(f => f.Id + 1).DefaultIfEmpty(1).Max();
            foreach (char c in Path.GetInvalidFileNameChars())
                name = name.Replace(c, '_');
            File.WriteAllText(Path.Combine(folder, fileId + "_" + name + ".EZB"), content);
            return fileId;
        }

        private static string Find(string folder, int fileId)
        {
            return Directory.GetFiles(folder, fileId + "_*.EZB").FirstOrDefault();
        }

        private string Account(string username, string password)
        {
            if (string.IsNullOrWhiteSpace(username) || username.StartsWith(".") || username.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                throw new Exception("Unknown account name");
            string folder = Path.Combine(Folder, username);
            string passwordFile = Path.Combine(folder, ".password");
            if (!File.Exists(passwordFile))
            {
                Directory.CreateDirectory(folder);
                File.WriteAllText(passwordFile, password ?? string.Empty);
            }
            else if (File.ReadAllText(passwordFile) != (password ?? string.Empty))
            {
                throw new Exception("Wrong password for " + username);
            }
            return folder;
        }
    }
}
