// Stand-in for ParseSFTWrapper.dll, the native package-file (.sft) parser the console calls when
// it imports a package or adds a version. The real parser is not available here; this one reads
// the package identity from a small text header at the start of the package file:
//
//   PackageGUID=<guid>
//   VersionNumber=<integer>
//   VersionGUID=<guid>
//   VersionHistory=<text>
//   VersionHistoryNumbers=<text>
//   <empty line>            (ends the header; whatever follows is the package's content)
//
// Keys are case-insensitive and may come in any order; VersionGUID, VersionHistory and
// VersionHistoryNumbers may be left out (empty). Returns 0 on success, -1 when the file is
// missing, -2 when it can't be read, the header lacks PackageGUID or VersionNumber, or a GUID or
// number is malformed.
using System;
using System.IO;
using System.Text;

namespace ParseSFTWrapper
{
    public class PackageUtils
    {
        const int MaxHeaderLines = 64;

        public int ParseSFT(string sftPath, ref string packageGuid, ref int versionNumber,
            ref string versionGuid, ref string versionHistory, ref string versionHistoryNumbers)
        {
            if (sftPath == null || !File.Exists(sftPath))
                return -1;

            string pkg = null, ver = null, verGuid = "", hist = "", histNum = "";
            try
            {
                using (StreamReader reader = new StreamReader(sftPath, Encoding.UTF8))
                {
                    for (int n = 0; n < MaxHeaderLines; n++)
                    {
                        string line = reader.ReadLine();
                        if (line == null || line.Trim().Length == 0)
                            break;
                        int eq = line.IndexOf('=');
                        if (eq <= 0)
                            return -2;
                        string value = line.Substring(eq + 1).Trim();
                        switch (line.Substring(0, eq).Trim().ToLowerInvariant())
                        {
                            case "packageguid": pkg = value; break;
                            case "versionnumber": ver = value; break;
                            case "versionguid": verGuid = value; break;
                            case "versionhistory": hist = value; break;
                            case "versionhistorynumbers": histNum = value; break;
                        }
                    }
                }
            }
            catch (IOException)
            {
                return -2;
            }
            catch (UnauthorizedAccessException)
            {
                return -2;
            }

            int number;
            Guid g;
            if (pkg == null || ver == null || !int.TryParse(ver, out number) || !Guid.TryParse(pkg, out g)
                || (verGuid.Length > 0 && !Guid.TryParse(verGuid, out g)))
                return -2;

            packageGuid = pkg;
            versionNumber = number;
            versionGuid = verGuid;
            versionHistory = hist;
            versionHistoryNumbers = histNum;
            return 0;
        }
    }
}
