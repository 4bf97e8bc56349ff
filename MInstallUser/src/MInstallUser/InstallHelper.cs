/*
 * Gathers license details from files under an install folder, records each install or uninstall
 * action under the current user's registry, and posts the same fields to a statistics URL.
 * FileSearch or DirSearch walks a folder tree, and GetUserAndCompanyId and GetLicensesData then
 * read the collected files line by line. SaveInstallInfoToRegistry writes one timestamped subkey
 * per action, which GetLastActionFromRegistry later finds by parsing that timestamp, so both must
 * keep the same name format. SendLicenseData reuses the one WebClient made in the constructor.
 * Registry and upload failures are swallowed, while search failures only print to the console.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net;
using System.ComponentModel;
using System.Collections.Specialized; 
using System.Configuration;
using Microsoft.Win32;
using System.Globalization; 

namespace MInstallUser
{
    public class InstallHelper
    {
        /// <summary>
        /// Created once per helper and used by SendLicenseData for every upload.
        /// </summary>
        private WebClient wClient;
        int nAttempts;

        public InstallHelper()
        {
            wClient = new WebClient();
            nAttempts = 0;
        }

        /// <summary>
        /// Adds every match of searchPattern found in subfolders of sDir, at any depth; files lying
        /// directly in sDir are not matched, since GetFiles is only called on each child folder.
        /// Each level has its own try, so an unreadable folder ends only that level's loop after
        /// printing the message, and matches already added stay in the list.
        /// </summary>
        public void FileSearch(string sDir, string searchPattern, ref List<string> files)
        {
            try
            {
                
                foreach (string d in Directory.GetDirectories(sDir))
                {
                    foreach (string f in Directory.GetFiles(d, searchPattern))
                    {
                        files.Add(f);
                    }
                    FileSearch(d, searchPattern, ref files);
                }
            }
            catch (System.Exception excpt)
            {
                Console.WriteLine(excpt.Message);
            }
        }

        /// <summary>
        /// Adds the full path of every folder under sDir, at any depth, whose last path segment
        /// equals searchPattern ignoring case; this is a plain name comparison, not a wildcard
        /// match. Errors are handled as in FileSearch.
        /// </summary>
        public void DirSearch(string sDir, string searchPattern, ref List<string> folders)
        {
            try
            {
                foreach (string d in Directory.GetDirectories(sDir))
                {
                    // Example: for d = C:\a\Bin the substring after the final backslash is Bin,
                    // which lowercases to bin and so matches a searchPattern of BIN or bin.
                    if (d.Substring(d.LastIndexOf('\\') + 1, d.Length - d.LastIndexOf('\\') - 1).ToLower() == searchPattern.ToLower()) 
                        folders.Add(d);
                    DirSearch(d, searchPattern, ref folders);
                }

            }
            catch (System.Exception excpt)
            {
                Console.WriteLine(excpt.Message);
            }
        }

        /// <summary>
        /// Concatenates, file by file, every line that contains one of the listed markers, each
        /// followed by a newline, plus one extra newline after each file; an empty list returns an
        /// empty string. Contains matches anywhere in the line, so a marker need not start it.
        /// </summary>
        public string GetLicensesData(List<string> strLicFiles)
        {
            string strOut = String.Empty;
            foreach (string currentFile in strLicFiles)
            {
                string line;
                System.IO.StreamReader file = new System.IO.StreamReader(currentFile);
                while ((line = file.ReadLine()) != null)
                {
                    if (line.Contains("[AlnoDex]") || line.Contains("License.ProductName=") ||
                    line.Contains("License.IssuedTo=") || line.Contains("License.CompanyID=") ||
                    line.Contains("License.UserID=") || line.Contains("License.UUID=") ||
                    line.Contains("License.Key=") || line.Contains("LLicense.Name=") ||
                    line.Contains("License.UpdateExpirationDate=") || line.Contains("License.Edition=") ||
                    line.Contains("License.License.ExpirationDate="))
                    {
                        strOut += line;
                        strOut += Environment.NewLine;
                    }
                }

                file.Close();

                strOut += Environment.NewLine;
            }

            return strOut;
        }

        /// <summary>
        /// Scans the files in order and stops at the first line, in any file, that contains either
        /// marker; that line fills one output and returns, so the other output stays empty. Both
        /// stay empty when no line matches.
        /// </summary>
        public void GetUserAndCompanyId(List<string> strLicFiles, out string _strUserId, out string _strCompanyId )
        {
            _strUserId = String.Empty;
            _strCompanyId = String.Empty;

            foreach (string currentFile in strLicFiles)
            {
                string line;
                System.IO.StreamReader file = new System.IO.StreamReader(currentFile);
                while ((line = file.ReadLine()) != null)
                {
                    if (line.Contains("License.CompanyID="))
                    {
                        // fields[1] is the text between the first and second '='; anything after a
                        // further '=' is dropped.
                        string[] fields = line.Split('=');

                        file.Close();

                        _strCompanyId = fields[1];
                        return;
                    }

                    if (line.Contains("License.UserID="))
                    {
                        string[] fields = line.Split('=');

                        file.Close();

                        _strUserId = fields[1];
                        return;
                    }
                }

                file.Close();
            }
        }

        /// <summary>
        /// Ensures the Software\Alnodex\Install\&lt;product&gt; chain exists one level at a time,
        /// then writes all fields as string values under a new subkey named by the current local
        /// time and the action. Two calls in the same second with the same action share a name and
        /// so overwrite one subkey. Any exception is discarded and nothing is reported.
        /// </summary>
        public void SaveInstallInfoToRegistry(string _strUserID, string _strCompanyID, string _strAction, string _strLicData, string _strHardwareID, string _strProduct, string _strVersion, string _strAdditInfo)
        {
            try
            {
                RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\Alnodex");

                if (key == null) 
                    Registry.CurrentUser.CreateSubKey("Software\\Alnodex").Close();
                else
                    key.Close();

                key = Registry.CurrentUser.OpenSubKey("Software\\Alnodex\\Install");

                if (key == null)
                    Registry.CurrentUser.CreateSubKey("Software\\Alnodex\\Install").Close();
                else
                    key.Close();

                key = Registry.CurrentUser.OpenSubKey("Software\\Alnodex\\Install\\" + _strProduct); 

                if (key == null)
                    Registry.CurrentUser.CreateSubKey("Software\\Alnodex\\Install\\" + _strProduct).Close();
                else
                    key.Close();

                // The timestamp format has no spaces, which lets GetLastActionFromRegistry split
                // the name at the first space, and its seconds precision lets the text parse back
                // to the same value.
                string sSubKey = string.Format("{0} {1}", DateTime.Now.ToString("yyyy.MM.dd_HH:mm:ss", CultureInfo.InvariantCulture), _strAction);

                //Write to Registry
                key = Registry.CurrentUser.CreateSubKey("Software\\Alnodex\\Install\\" + _strProduct + "\\" + sSubKey);
                key.SetValue("UserID", _strUserID);
                key.SetValue("CompanyID", _strCompanyID);
                key.SetValue("Version", _strVersion);
                key.SetValue("Action", _strAction);
                key.SetValue("LicenseData", _strLicData);
                key.SetValue("HardwareID", _strHardwareID);
                key.SetValue("AdditionalInfo", _strAdditInfo);
                key.Close();
            }
            catch (System.Exception)
            { }
        }

        /// <summary>
        /// Picks the newest subkey of the product whose name ends with _strAction and starts with a
        /// parsable timestamp; names that don't parse are skipped. Outputs stay empty when the
        /// product key, a matching subkey or a value is absent.
        /// </summary>
        public void GetLastActionFromRegistry(out string _strUserID, out string _strCompanyID, string _strAction, out string _strLicData, out string _strHardwareID, string _strProduct, out string _strVersion, out string _strAdditInfo)
        {
            _strUserID = String.Empty;
            _strCompanyID = String.Empty;
            _strLicData = String.Empty;
            _strHardwareID = String.Empty;

            _strVersion = String.Empty;

            _strAdditInfo = String.Empty;
                       

            RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\Alnodex\\Install\\" + _strProduct);

            if (key != null)
            {
                DateTime lastInstallDate = DateTime.MinValue;

                string[] keys = key.GetSubKeyNames();

                for (int i = 0; i < keys.Count();i++)
                { 
                    // Callers must pass _strAction in lowercase, since only the subkey name is
                    // lowercased before this test.
                    if(keys[i].ToLower().EndsWith(" " + _strAction))
                    {
                        // strKeys[0] is the timestamp part, because the name written by
                        // SaveInstallInfoToRegistry has no space before the action.
                        string[] strKeys = keys[i].Split(' '); 

                        DateTime dt;

                        if(DateTime.TryParseExact(strKeys[0], "yyyy.MM.dd_HH:mm:ss", 
                        CultureInfo.InvariantCulture, DateTimeStyles.None, out dt) && dt > lastInstallDate)
                            lastInstallDate = dt;
                    }

                }

               

                // MinValue doubles as nothing found, so all outputs stay empty when no subkey
                // matched.
                if (lastInstallDate > DateTime.MinValue)
                {
                    // The name is rebuilt from the parsed time and the action.
                    RegistryKey installKey = key.OpenSubKey(string.Format("{0} {1}", lastInstallDate.ToString("yyyy.MM.dd_HH:mm:ss", CultureInfo.InvariantCulture), _strAction));

                    if (installKey != null)
                    {

                        // Each value is read separately; a missing one leaves its output empty
                        // rather than failing.
                        object _userID = installKey.GetValue("UserID");

                        if (_userID != null)
                            _strUserID = _userID.ToString();

                        object _companyID = installKey.GetValue("CompanyID");

                        if (_companyID != null)
                            _strCompanyID = _companyID.ToString();

                        object _version = installKey.GetValue("Version");

                        if (_version != null)
                            _strVersion = _version.ToString();

                        object _licData = installKey.GetValue("LicenseData");

                        if (_licData != null)
                            _strLicData = _licData.ToString();


                        object _hardwareID = installKey.GetValue("HardwareID");

                        if (_hardwareID != null)
                            _strHardwareID = _hardwareID.ToString();

                        object _additionalInfo = installKey.GetValue("AdditionalInfo");

                        if (_additionalInfo != null)
                            _strAdditInfo = _additionalInfo.ToString();
                    }
                }
            }

        }

        /// <summary>
        /// Posts the fields as a form to the StatsUrl app setting. The user ID is sent when
        /// non-empty, otherwise the company ID in its place, never both. Any exception, such as a
        /// missing setting or a network error, is discarded.
        /// </summary>
        public void SendLicenseData(string _strUserID, string _strCompanyID, string _strAction, string _strLicData, string _strHardwareID, string _strProduct, string _strVersion, string _strAdditInfo)
        {
            try
            {
                NameValueCollection nvc = new NameValueCollection();

                if( _strUserID != null && _strUserID != string.Empty)
                    nvc["UserID"] = _strUserID;
                else
                    nvc["CompanyID"] = _strCompanyID;

                nvc["Action"] = _strAction;
                nvc["LicenseData"] = _strLicData;
                nvc["HardwareID"] = _strHardwareID;
                nvc["ProductID"] = _strProduct;
                nvc["Version"] = _strVersion;
                nvc["AdditionalInfo"] = _strAdditInfo;

                wClient.UploadValues(ConfigurationManager.AppSettings["StatsUrl"], "POST", nvc);
            }
            catch (System.Exception)
            { }
        
        }


    }
}
