/*
 * Command-line entry point that acts only on exactly four arguments: command, product, version and
 * install path. For install it gathers license files under the path, records the action in the
 * registry and uploads it; for uninst it replays the last recorded install's data under the uninst
 * action. Both record and upload only when a user or company ID was found.
 */
using System;
using System.Collections.Generic;


namespace MInstallUser
{
    class Program
    {
        static void Main(string[] args)
        {
            // Check parameters
            string strCommand = "";
            string strVersion = "";
            string strProduct = "";
            string strPath = "";

            InstallHelper instHelper = new InstallHelper();
            if (args.Length == 4)
            {
                strCommand = args[0].ToLower();
                strProduct = args[1];
                strVersion = args[2];
                // The path is lowercased, then at most one trailing quote, one backslash and one
                // slash are removed in that order; for example C:\App\" becomes c:\app.
                strPath = args[3].ToLower();

                if (strPath[strPath.Length - 1] == '\"')
                {
                    strPath = strPath.Substring(0, strPath.Length - 1);
                }

                if (strPath[strPath.Length - 1] == '\\')
                {
                    strPath = strPath.Substring(0, strPath.Length - 1);
                }

                if (strPath[strPath.Length - 1] == '/')
                {
                    strPath = strPath.Substring(0, strPath.Length - 1);
                }

                if (strCommand == "install")
                {
                    List<string> listLicFiles = new List<string>();
                    // Both patterns are searched only in subfolders of the path, and their results
                    // go into one list.
                    instHelper.FileSearch(strPath, "*.trial*", ref listLicFiles);
                    instHelper.FileSearch(strPath, "MLProtect*.cs", ref listLicFiles);
                    string sUserID, sCompanyID;
                    instHelper.GetUserAndCompanyId(listLicFiles, out sUserID, out sCompanyID);
                   
                    string sLicData = instHelper.GetLicensesData(listLicFiles);

                    // No hardware or additional info is gathered on install, so both are stored
                    // and sent empty.
                    string sHardwareID = "";

                    string sAdditionalInfo = "";

                    if (sUserID != String.Empty || sCompanyID != String.Empty)
                    {
                        instHelper.SaveInstallInfoToRegistry(sUserID, sCompanyID, strCommand, sLicData, sHardwareID, strProduct, strVersion, sAdditionalInfo);
                        instHelper.SendLicenseData(sUserID, sCompanyID, strCommand, sLicData, sHardwareID, strProduct, strVersion, sAdditionalInfo);
                    }
                }
                else if (strCommand == "uninst")
                {
                    string sUserID, sCompanyID;
                    string sLicData, sHardwareID, sAdditionalInfo ;
                    // strVersion is overwritten with the version stored at install, so the version
                    // argument is not used for uninst.
                    instHelper.GetLastActionFromRegistry(out sUserID, out sCompanyID, "install", out sLicData, out sHardwareID, strProduct, out strVersion, out sAdditionalInfo);

                    if (sUserID != String.Empty || sCompanyID != String.Empty)
                    {
                        instHelper.SaveInstallInfoToRegistry(sUserID, sCompanyID, strCommand, sLicData, sHardwareID, strProduct, strVersion, sAdditionalInfo);
                        instHelper.SendLicenseData(sUserID, sCompanyID, strCommand, sLicData, sHardwareID, strProduct, strVersion, sAdditionalInfo);
                    }
                }
            }
        }
    }
}
