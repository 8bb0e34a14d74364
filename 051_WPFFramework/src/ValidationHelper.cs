namespace WPFFramework
{
	using System;
	using System.IO;
	using System.Security.AccessControl;
	using System.Security.Principal;

	/// <summary>
	/// Static helper permitting to determine if user inputs are incorrect.
	/// </summary>
	public static class ValidationHelper
	{
		/// <summary>
		/// Check the path validity depending various criteria such as disk space available, storage capabilities, or permissions to write data.
		/// </summary>
		/// <param name="path">a path on a storage device</param>
		/// <param name="checkExistence">a value indicating whether an existence checking should be performed</param>
		/// <param name="checkPermissions">a value indicating whether a permissions checking should be performed</param>
		/// <param name="checkEmptiness">a value indicating whether an emptiness checking should be performed</param>
		/// <param name="ignoreFilesWithExtension">an optional string specifying if files having an extension should be excluded from emptiness checking</param>
		/// <returns>null if a path is valid or a non empty string indicating the specific errors</returns>
		public static string ValidateDirectoryPath(string path, bool checkExistence = false, bool checkPermissions = false, bool checkEmptiness = false, string ignoreFilesWithExtension = null)
		{
			// Stays null when every requested check passes. Each failing check overwrites it, so
			// the last failure found is the one returned.
			string message = null;

			try
			{
				if (string.IsNullOrEmpty(path))
				{
					message = AbstractWPFResHelper.GetString("pathsel.pathisempty");
				}
				else
				{
					// GetFullPath raises the exceptions caught at the end, which map to the
					// invalid-path messages.
					string fullPath = Path.GetFullPath(path);

					if (checkExistence || checkPermissions || checkEmptiness)
					{
						bool dirExists = Directory.Exists(fullPath);

						if (checkExistence && !dirExists)
						{
							message = AbstractWPFResHelper.GetString("pathsel.pathdoesnotexist");
						}
						
						bool hasWritePermissions = false;
						if (checkPermissions)
						{
							if (dirExists)
							{
								// This mask includes ReadData, so passing it also satisfies the
								// read check used for emptiness below.
								hasWritePermissions = CheckPermissions(fullPath, FileSystemRights.ReadData | FileSystemRights.WriteData | FileSystemRights.ReadExtendedAttributes | FileSystemRights.ExecuteFile | FileSystemRights.ReadAttributes | FileSystemRights.ReadPermissions);
								if (!hasWritePermissions)
								{
									message = AbstractWPFResHelper.GetString("pathsel.deniedaccess");
								}
							}
							else if (!checkExistence)
							{
								// DEVDOC: To resolve missing ACL issue, the nearest existing ancestor is checked for write permissions.
								string ancestor = fullPath;
								do
								{
									// GetDirectoryName returns null at a root, which ends the
									// walk.
									ancestor = Path.GetDirectoryName(ancestor);
								} while (!string.IsNullOrEmpty(ancestor) && !Directory.Exists(ancestor));

								// AppendData has the same value as CreateDirectories, the right
								// needed to create the missing folder under this ancestor.
								if (string.IsNullOrEmpty(ancestor))
								{
									message = AbstractWPFResHelper.GetString("pathsel.pathdoesnotexist");
								}
								else if (!CheckPermissions(ancestor, FileSystemRights.AppendData))
								{
									message = AbstractWPFResHelper.GetString("pathsel.deniedaccess");
								}
							}
						}

						if (checkEmptiness)
						{
							if (dirExists)
							{
								bool hasReadDirPermissions = hasWritePermissions || CheckPermissions(fullPath, FileSystemRights.ReadData);

								if (!hasReadDirPermissions)
								{
									message = AbstractWPFResHelper.GetString("pathsel.deniedaccess");
								}
								else
								{
									Func<FileSystemInfo, bool> ignoreFilter = null;

									if (!string.IsNullOrEmpty(ignoreFilesWithExtension))
									{
										// Only files are ignored, never subdirectories.
										// FileSystemInfo.Extension includes the leading dot, so
										// the argument must include it too, for example ".tmp".
										ignoreFilter = f => !f.Attributes.HasFlag(FileAttributes.Directory) && f.Extension.Equals(ignoreFilesWithExtension, StringComparison.InvariantCultureIgnoreCase);
									}

									if (!WinAppFoundation.FileSystemHelper.IsEmptyDirectory(fullPath, ignoreFilter))
									{
										message = AbstractWPFResHelper.GetString("pathsel.directorynotempty");
									}
								}
							}
						}
					}
				}
			}
			catch (ArgumentException)
			{
				// Raised by GetFullPath for malformed paths; other exception types propagate to
				// the caller.
				message = AbstractWPFResHelper.GetString("pathsel.invalidcharsinpath");
			}
			catch (NotSupportedException)
			{
				message = AbstractWPFResHelper.GetString("pathsel.invalidcolon");
			}
			catch (PathTooLongException)
			{
				message = AbstractWPFResHelper.GetString("pathsel.pathtolong");
			}

			return message;
		}

		/// <summary>
		/// Check if access rights are granted on path by the user.
		/// </summary>
		/// <param name="path">the directory path</param>
		/// <param name="required">the required rights</param>
		/// <returns>true if rights are granted, false otherwise</returns>
		private static bool CheckPermissions(string path, FileSystemRights required)
		{
			WindowsIdentity identity = WindowsIdentity.GetCurrent();
			bool result;

			try
			{
				DirectorySecurity dirSecurity = Directory.GetAccessControl(path);
				AuthorizationRuleCollection acl = dirSecurity.GetAccessRules(true, true, typeof(SecurityIdentifier));
				FileSystemRights granted = 0;
				FileSystemRights denied = 0;

				if (identity != null)
				{
					IdentityReference userSID = identity.User;
					if (userSID != null)
					{
						// Rules for the user and for every group in the token are merged,
						// including inherited ones.
						foreach (FileSystemAccessRule rule in acl)
						{
							if (userSID.Equals(rule.IdentityReference))
							{
								if (rule.AccessControlType == AccessControlType.Deny)
								{
									denied |= rule.FileSystemRights;
								}
								else if (rule.AccessControlType == AccessControlType.Allow)
								{
									granted |= rule.FileSystemRights;
								}
							}
						}
					}

					IdentityReferenceCollection userGroups = identity.Groups;
					if (userGroups != null)
					{
						foreach (IdentityReference groupSID in userGroups)
						{
							foreach (FileSystemAccessRule rule in acl)
							{
								if (groupSID.Equals(rule.IdentityReference))
								{
									if (rule.AccessControlType == AccessControlType.Deny)
									{
										denied |= rule.FileSystemRights;
									}
									else if (rule.AccessControlType == AccessControlType.Allow)
									{
										granted |= rule.FileSystemRights;
									}
								}
							}
						}
					}
				}

				// Any denied bit from the required set fails the check, even if it is also
				// granted. Otherwise every required bit must be granted: ReadData|WriteData with
				// only ReadData granted gives false.
				bool hasDenied = (required & denied) != 0;
				bool hasGranted = (required & granted) == required;

				result = hasDenied ? false : hasGranted;
			}
			catch (UnauthorizedAccessException)
			{
				// A directory whose ACL cannot be read counts as not granted.
				result = false;
			}
			finally
			{
				if (identity != null)
				{
					identity.Dispose();
				}
			}

			return result;
		}
	}
}
