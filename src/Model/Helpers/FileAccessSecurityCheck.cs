using System;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;

namespace OceanView.Model.Helpers {
    // Check for access is derived from https://stackoverflow.com/questions/1410127/c-sharp-test-if-user-has-write-access-to-a-folder
    static class FileAccessSecurityCheck {
        /// <summary>
        /// Returns true only if one of the user's groups has an explicit Allow rule including
        /// Modify. Rules for the user's own SID and Deny rules are not considered.
        /// </summary>
        public static bool DirectoryAccessPermitted(string path) {
            // Mono on Unix has neither Windows identities nor ACLs (both calls below throw); there
            // the file system itself refuses a write it does not permit.
            if (Environment.OSVersion.Platform == PlatformID.Unix) return true;
            
            // Get the current user identity from the OS, regardless how the prgram is started
            var currentIdentity = WindowsIdentity.GetCurrent(); // user;
            var currentPrincipalIdentityGroup = WindowsIdentity.GetCurrent().Groups;
            // Any final segment containing a dot is treated as a file name, so a folder named
            // "a.b" is replaced by its parent.
            if(Path.GetFileName(path).Contains(".")) { // The path may point to a file not a directory and that is not supported otherwise
                path = Path.GetDirectoryName(path);
            }
            var authorizationRules = Directory.GetAccessControl(path);
            bool allowAccess = false;

            // First enumerate if there is a group match between path and current user
            foreach (SecurityIdentifier sid in currentPrincipalIdentityGroup)
            {
                // Includes inherited rules, read as SIDs so they can be compared with the group
                // list.
                var accessRules = authorizationRules.GetAccessRules(true, true, typeof(SecurityIdentifier));
                foreach (AuthorizationRule rule in accessRules)
                {
                    // This compares references, so it relies on IdentityReference equality.
                    if (rule.IdentityReference == sid)
                    {
                        FileSystemAccessRule fsAccessRule = rule as FileSystemAccessRule;
                        // A matching rule that is not a FileSystemAccessRule would throw here.
                        if (fsAccessRule.AccessControlType == AccessControlType.Allow &&
                            (fsAccessRule.FileSystemRights & FileSystemRights.Modify) == FileSystemRights.Modify)
                        {
                            allowAccess = true;
                            break;
                        }
                    }
                }
                if (allowAccess) break;
            }
            return allowAccess;
        }
    }

    /// <summary>
    /// Grants Everyone full control. The directory variant is a private instance method and the
    /// file variant is private static.
    /// </summary>
    class AllowWorldSid
    {
        /// <summary>WorldSid
        /// This is for a given directory
        /// </summary>
        /// <param name="directoryName"></param>
        private void AllowWorldSidForDirectory(string directoryName)
        {
            DirectorySecurity sec = Directory.GetAccessControl(directoryName);

            // Using this instead of the "Everyone" string means we work on non-English systems.
            SecurityIdentifier everyone = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
            sec.AddAccessRule(new FileSystemAccessRule(everyone, FileSystemRights.FullControl, AccessControlType.Allow));
            Directory.SetAccessControl(directoryName, sec);
        }

        /// <summary>
        /// This is for a given file
        /// </summary>
        /// <param name="fileName"></param>
        private static void AllowWorldSidForFile(string fileName)
        {
            FileSecurity sec = File.GetAccessControl(fileName);

            // Using this instead of the "Everyone" string means we work on non-English systems.
            SecurityIdentifier everyone = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
            sec.AddAccessRule(new FileSystemAccessRule(everyone, FileSystemRights.FullControl, AccessControlType.Allow));
            File.SetAccessControl(fileName, sec);
        }

    }
}
