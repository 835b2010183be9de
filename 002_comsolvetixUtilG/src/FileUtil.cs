/*
 * Static helpers for a Windows Forms program that build and test file paths, copy, move and delete
 * files and folders, start a viewer program on a file, and read or write line-based text and
 * length-prefixed binary data. GetFullName joins paths and GetLastFolderNameEndingIndex finds
 * separators, and most name and copy helpers build on these two. The text readers are layered:
 * ReadNextLineDataWithoutComment strips '//' comments, ReadNextLineInStrings splits what remains
 * on blanks, and the leading-value, array and list readers call that. Binary strings are stored as
 * an Int32 count followed by one byte per char, which is the layout ReadChars and ReadString
 * expect. Many helpers report problems in message boxes and return false or null instead of
 * throwing.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace com.solvetix.UtilG
{
	/// <summary>
	/// Sealed, with a private constructor, so callers use only its static members.
	/// </summary>
	public sealed class FileUtil
	{
		/// <summary>
		/// Count written before a single character by Write(BinaryWriter, char). The record is one
		/// Int32 followed by one byte, and ReadChar reads it back as a count and a char.
		/// </summary>
		public const int ONEBYTE = 1;

		FileUtil()
		{}

		/// <summary>
		/// True when the output is missing or the input was written strictly later than it. Equal
		/// timestamps count as up to date. For a missing inputFile, File.GetLastWriteTime returns a
		/// fixed early time instead of throwing, so an existing output is then treated as current.
		/// </summary>
		public static bool NeedToRegenerateOutfile ( string inputFile, string capOutFile )
		{
			DateTime
				inputTime = File.GetLastWriteTime ( inputFile );

			if( File.Exists( capOutFile ) )
			{
				DateTime
					outputTime = File.GetLastWriteTime ( capOutFile );
				if ( inputTime.CompareTo ( outputTime ) > 0 )
				{
					return true;
				}
				return false;
			}
			else
				return true;
		}

		public static string GetAlternateFileName ( string mainFile, string useThisIfMainNotExistButThisExists )
		{
			// Returned file names whose path are different directories. One with a specific file name
			// will be used and another will only be used if the former does not exist.
			if ( !File.Exists(mainFile) && File.Exists(useThisIfMainNotExistButThisExists) )
			{
				mainFile = useThisIfMainNotExistButThisExists;
			}
			// The fallback is used only when it exists. If neither file exists, mainFile is
			// returned unchanged.
			return mainFile;
		}

		/// <summary>
		/// Joins folder and name with GetFullName before the check, so a null or empty folder
		/// checks fileName as given.
		/// </summary>
		public static bool FileExists ( string projectFolderName, string fileName )
		{
			fileName = GetFullName ( projectFolderName, fileName );
			return File.Exists ( fileName );
		}
		
		/// <summary>
		/// A null or blank name counts as present and shows no message. Otherwise a missing file
		/// raises the error box through the one-argument overload.
		/// </summary>
		public static bool DoesFileExist ( string folderName, string fName)
		{
			if (fName == null || fName.Trim().Length == 0 )
				return true;
			return DoesFileExist ( GetFullName ( folderName, fName ) );
		}

		/// <summary>
		/// A null or missing file shows an error box naming it and returns false. ProcessStartFile
		/// and ViewTableFile use this check before they act.
		/// </summary>
		public static bool DoesFileExist ( string fileName)
		{
			if ( fileName != null && File.Exists ( fileName ) )
				return true;
			System.Windows.Forms.MessageBox.Show ( "File does not exist: " + fileName, "File Name Error!");
			return false;
		}

		/// <summary>
		/// Like DoesFileExist, but a missing file lets the user decide. A Yes to the confirmation
		/// returns true so the caller can carry on, and any other answer returns false. A blank
		/// name returns true without asking.
		/// </summary>
		public static bool CheckFileExistAndIfNotQuery ( string folderName, string fName )
		{
			if (fName == null || fName.Trim().Length == 0 )
				return true;

			string
				fileName = GetFullName ( folderName, fName );
			if ( fileName != null && File.Exists ( fileName ) )
				return true;
			if ( DialogResult.Yes.Equals ( MessageUtil.Confirmation("File does not exist: " + fileName + 
				"\r\tDo you want to save data and provide this missing file later?")))
				return true;
			return false;
		}

		/// <summary>
		/// Returns false quietly for a missing file, instead of the error box that ViewFile would
		/// raise through ProcessStartFile.
		/// </summary>
		public static bool ViewFileIfExist ( string fileName )
		{
			if ( !File.Exists ( fileName ) )
				return false;
			return ViewFile ( fileName );
		}

		/// <summary>
		/// The editor program is the setting read under PropList.EDITOR. When no setting is found,
		/// nothing is started and false is returned.
		/// </summary>
		public static bool ViewFile ( string fileName )
		{
			string
				programName = GS.GetString ( PropList.EDITOR );
			if ( programName == null )
				return false;
			return ProcessStartFile ( programName, fileName );
		}

		/// <summary>
		/// Checks the file first and shows the missing-file box if needed. It then starts
		/// programFile with the file name in double quotes, so a path with spaces stays one
		/// argument. Any exception from Process.Start, such as a program that cannot be found, is
		/// shown in a message box and returned as false.
		/// </summary>
		public static bool ProcessStartFile ( string programFile, string fileName )
		{
			if ( !DoesFileExist ( fileName ) )
				return false;
			try
			{
				System.Diagnostics.Process.Start ( programFile, "\"" + fileName + "\"");
				return true;
			}
			catch
			{
				MessageBox.Show ( "Cannot run>" + programFile + " " + fileName, "Error!");
				return false;
			}
		}

		/// <summary>
		/// Silent form: a missing file returns false with no error box.
		/// </summary>
		public static bool ViewTableFileIfExists ( string fileName )
		{
			return ViewTableFile ( fileName, true );
		}

		/// <summary>
		/// Warning form: a missing file shows the error box from DoesFileExist.
		/// </summary>
		public static bool ViewTableFile ( string fileName )
		{
			return ViewTableFile ( fileName, false );
		}

		/// <summary>
		/// With noWarning set, a null or missing file returns false silently. Otherwise
		/// DoesFileExist reports it.
		/// </summary>
		public static bool ViewTableFile ( string fileName, bool noWarning )
		{
			if ( noWarning )
			{
				if ( fileName == null || !File.Exists ( fileName ) )
					return false;
			}
			else if ( !DoesFileExist ( fileName ) )
				return false;
			
			string
				programName = GS.GetString ( PropList.TABLE_VIEWER );

			// An unset or empty viewer setting falls back to EXCEL.EXE, which relies on
			// Process.Start resolving that bare name.
			if ( programName == null || programName.Length <= 0 )
				programName = "EXCEL.EXE";
			return ProcessStartFile ( programName, fileName );
		}

		/// <summary>
		/// Uses the same joining rule as FileExists, applied to a folder.
		/// </summary>
		public static bool DirectoryExists ( string projectFolderName, string folderName )
		{
			folderName = GetFullName ( projectFolderName, folderName );
			if ( Directory.Exists ( folderName ) )
				return true;
			return false;
		}

		/// <summary>
		/// A missing source is skipped silently, and an existing target is overwritten without
		/// asking. The destination folder must already exist, because File.Copy does not create
		/// folders.
		/// </summary>
		public static void CopyFile ( string srcFolder, string dstFolder, string fileName )
		{
			string
				from = GetFullName ( srcFolder, fileName );
			if ( File.Exists ( from ) )
				File.Copy ( from, GetFullName ( dstFolder, fileName ), true );
		}

		/// <summary>
		/// Copies the names in order. An exception from File.Copy leaves the later names uncopied.
		/// </summary>
		public static void CopyFiles ( string srcFolder, string dstFolder, string[] fileNames )
		{
			foreach ( string fileName in fileNames )
			{
				CopyFile ( srcFolder, dstFolder, fileName );
			}
		}

		/// <summary>
		/// If overwrite is 0, always ask;
		/// If overwrite is 1, always overwrite,
		/// If overwrite is -1, always skip.
		/// </summary>
		public static bool CopyFilesWithWarnging ( string srcFolder, string dstFolder, string[] fileNames, ref int overwrite )
		{
			// overwrite is passed by ref, so a Yes or No given for one file becomes the rule for
			// all following files, and the caller sees the final choice. Returns false at the
			// first file whose copy was cancelled.
			foreach ( string fileName in fileNames )
			{
				if ( !CopyFileWithWarnging ( srcFolder, dstFolder, fileName, ref overwrite ) )
					return false;
			}
			return true;
		}

		/// <summary>
		/// If overwrite is 0, always ask;
		/// If overwrite is 1, always overwrite,
		/// If overwrite is -1, skip files that already exist. 
		/// Return false if the copy process is aborted.
		/// </summary>
		public static bool CopyFileWithWarnging ( string srcFolder, string dstFolder, string fileName, ref int overwrite)
		{
			// Only an existing target with overwrite at 0 causes a prompt. Yes sets overwrite to
			// 1, No sets it to -1, and Cancel returns false. Any other dialog result leaves it at
			// 0, so the next existing target asks again. A missing source is skipped and the
			// method still returns true.
			string
				from = GetFullName ( srcFolder, fileName );
			if ( File.Exists ( from ) )
			{
				string
					to = GetFullName ( dstFolder, fileName );
				bool
					exists = File.Exists ( to );
				if ( exists && overwrite == 0 )
				{
					DialogResult
						result = MessageUtil.ConfirmationCancel ( 
						"Do you want to overwrite all the files in this copying process" +
						" including '" + to + "'? Click Cancel to abort the process; Click No to" +
						" copy only files that do not exist in the target folder.");
					if ( result.Equals ( DialogResult.Cancel ) )
						return false;
					if ( result.Equals ( DialogResult.Yes ) )
						overwrite = 1;
					else if ( result.Equals ( DialogResult.No ) )
						overwrite = -1;
				}
				// Copies when the target is new or overwrite is not -1. Example: the target exists
				// and the user chose No, so overwrite is -1 and the file is skipped. A target that
				// does not exist is still copied under -1.
				if ( !exists || overwrite != -1 ) // overwrite regardless
					File.Copy ( from, to, true );
			}
			return true;
		}

		/// <summary>
		/// With warning set and an existing target, copies only after a Yes to the confirmation.
		/// Every call that does not throw returns true, whether the copy happened, was declined or
		/// the source was missing.
		/// </summary>
		public static bool CopyFile ( string srcFolder, string dstFolder, string fileName, bool warning )
		{
			string
				from = GetFullName ( srcFolder, fileName );
			if ( File.Exists ( from ) )
			{
				string
					to = GetFullName ( dstFolder, fileName );
				bool
					exists = File.Exists ( to );
				bool
					copy = true;
				if ( warning & exists )
				{
					if ( !DialogResult.Yes.Equals ( MessageUtil.Confirmation ( "Do you want to overwrite this file, '" + 
						to + "'?" ) ) )
						copy = false;
				}
				if ( copy )
					File.Copy ( from, to, true );
			}
			return true;
		}

		/// <summary>
		/// Joins with '/' instead of GetFullName. A missing source subfolder is skipped without
		/// creating the destination.
		/// </summary>
		public static void CopySubdirectory ( string src, string dst, string subdir )
		{
			string
				newSrc = src + "/" + subdir;
			if ( !Directory.Exists ( newSrc ) )
				return;

			CopyDirectory ( newSrc, dst + "/" + subdir );
		}

		/// <summary>
		/// Recursively copies Src into Dst, creating Dst as needed and overwriting existing files.
		/// Entries already in Dst that are not in Src are left alone. Dst must be non-empty,
		/// because its last char is indexed.
		/// </summary>
		public static void CopyDirectory(string Src, string Dst)
		{
			// Adds a trailing separator so Path.GetFileName of each entry can be appended
			// directly. Example: 'D:\out' becomes 'D:\out\', and entry 'C:\in\a.txt' is copied to
			// 'D:\out\a.txt'.
			if (Dst[Dst.Length - 1] != Path.DirectorySeparatorChar)
				Dst += Path.DirectorySeparatorChar;
			if (Directory.Exists(Dst) == false)
				Directory.CreateDirectory(Dst);
			foreach (string fromFileName in Directory.GetFileSystemEntries(Src))
			{
				// Subfolders recurse with their own name appended, so the tree shape is kept.
				if (Directory.Exists(fromFileName))
					CopyDirectory ( fromFileName, Dst + Path.GetFileName(fromFileName));
				else
					File.Copy(fromFileName, Dst + Path.GetFileName(fromFileName), true);
			}
		}

		/// <summary>
		/// Adds a backslash between folder and name only when the folder does not already end in
		/// one. Example: ('C:\data', 'a.txt') and ('C:\data\', 'a.txt') both give 'C:\data\a.txt'.
		/// A null name, or a null or empty folder, returns fileName unchanged. A folder ending in
		/// '/' still gets a backslash added.
		/// </summary>
		public static string GetFullName ( string folderLocation, string fileName )
		{
			string
				fullName = fileName;
			if ( fileName != null && folderLocation != null && folderLocation.Length > 0 )
			{
				if ( folderLocation.LastIndexOf("\\") == folderLocation.Length - 1 )
				{
					fullName = folderLocation + fullName;
				}
				else
					fullName = folderLocation + "\\" + fullName;
			}
			return fullName;
		}

		/// <summary>
		/// Convert "C:\abc\xyz" to "xyz", and
		/// convert "C:\abc\xyz.txt" to "xyz".txt.
		/// </summary>
		public static string GetLastPortionName ( string fileFullName)
		{
			// Keeps the text after the last '\' or '/'. A name with no separator, or one ending in
			// a separator, comes back whole: 'C:\abc\' stays 'C:\abc\' because index + 1 equals
			// its length.
			if ( fileFullName != null)
			{
				int
					index = GetLastFolderNameEndingIndex ( fileFullName );
				if ( index >= 0 && index + 1 < fileFullName.Length )
				{
					fileFullName = fileFullName.Substring ( index + 1 );
				}
			}
			return fileFullName;
		}

		/// <summary>
		/// Convert "C:\abc\xyz4.txt" to "xyz" if familyNameToRemove = 4.txt.
		/// </summary>
		public static ArrayList GetLastPortionNames ( string[] FullPathNames, string familyNameToRemove )
		{
			// Takes the last portion of each path, then cuts it at the last occurrence of
			// familyNameToRemove when that text is present. Example: 'C:\abc\xyz4.txt' with
			// '4.txt' gives 'xyz'. A name without that text is added whole.
			ArrayList
				nameList = new ArrayList();
			foreach ( string fileName in FullPathNames)
			{
				string
					uniqueName = GetLastPortionName ( fileName );
				if ( familyNameToRemove != null && familyNameToRemove.Length > 0 )
				{
					int
						index = uniqueName.LastIndexOf ( familyNameToRemove );
					if ( index >= 0 )
						uniqueName = uniqueName.Substring (0, index);
				}
				nameList.Add(uniqueName);
			}
			return nameList;
		}

		public static int GetLastFolderNameEndingIndex ( string fileFullName)
		{
			// Returns the index of the last separator of either kind, or -1 when there is none.
			// fileFullName must be non-null.
			int
				index = fileFullName.LastIndexOf("\\");
			int
				index2 = fileFullName.LastIndexOf("/");
			// A "/" found later than the last backslash wins, so forward-slash paths split too; in
			// a "//" pair it is the second slash, so callers taking index + 1 start after the pair.
			if ( index < index2 )
				index = index2;
			return index;
		}

		/// <summary>
		/// Convert "C:\abc\xyz4.txt" to "xyz".txt.
		/// </summary>
		public static string GetPortionNameWithGivenExtension ( string fullName, string givenExtension )
		{
			// Example: ('C:\abc\xyz4.txt', '4.txt') finds '4.txt' at index 10 and keeps 'xyz',
			// then appends '4.txt' again to give 'xyz4.txt'. If the extension text is absent, the
			// result is null.
			string
				name = GetLastPortionNameWithoutExtension ( fullName, givenExtension );
			if ( name != null )
				name = name + givenExtension;
			return name;
		}

		/**
		 * Convert "abc\xyz.txt" to "xyz".
		 */
		public static string GetLastPortionNameWithoutExtension ( string fileFullName)
		{
			// Cuts at the last '.', so 'abc\xyz.tar.gz' gives 'xyz.tar', and a name with no dot
			// gives null.
			return GetLastPortionNameWithoutExtension (fileFullName, ".");
		}

		/**
		 * Convert "abc\xyz2.txt" to "xyz".
		 */
		public static string GetLastPortionNameWithoutExtension ( string fileFullName, string givenLastName)
		{
			// Finds the last occurrence of givenLastName, drops it and everything after it, then
			// keeps the text after the last separator before that point. Example: in
			// 'abc\xyz2.txt', '2.txt' is at 7, leaving 'abc\xyz'. The separator is at 3, so the 3
			// chars from 4 give 'xyz'. A null input or a missing givenLastName gives null.
			if (fileFullName == null)
				return null;
			int
				index1 = fileFullName.LastIndexOf(givenLastName);
			if ( index1 < 0 )
				return null;
			fileFullName =  fileFullName.Substring(0, index1);
			int
				index = GetLastFolderNameEndingIndex (fileFullName);
			if ( index < 0 )
				index = 0;
			else
				index ++;
			return fileFullName.Substring (index, index1 - index);
		}
		
		/**
		 * Convert "abc\xyz.txt" to "xyz".
		 */
		public static string GetFirstName ( string name )
		{
			// Unlike GetLastPortionNameWithoutExtension, a name with no dot is returned whole
			// instead of null. A leading dot is kept: '.cfg' stays '.cfg', because only index1 > 0
			// cuts.
			if ( name != null )
			{ 
				name = GetLastPortionName( name );
				int
					index1 = name.LastIndexOf(".");
				if ( index1 > 0 )
				{ 
					name = name.Substring(0, index1);
				}
			}
			return name;
		}

		/// <summary>
		/// Lists the top-level files matching the pattern when the folder exists. Otherwise it
		/// creates the folder and returns null instead of an empty array, so callers must handle
		/// null on that call.
		/// </summary>
		public static string[] GetFileNamesFromDirectoryCreatedIfNotExist ( string @where, string withThisName )
		{
			if ( Directory.Exists ( @where ) )
				return Directory.GetFiles ( @where, withThisName, SearchOption.TopDirectoryOnly );
			else
				Directory.CreateDirectory ( @where );
			return null;
		}

		/// <summary>
		/// Returns null when the folder is missing. Otherwise it returns the files matching '*' +
		/// extensionName, each reduced by GetFirstName. Example: '.dat' with file 'C:\p\run1.dat'
		/// yields 'run1'.
		/// </summary>
		public static string[] GetFirstNames ( string @where, string extensionName )
		{
			string[]
				names = null;
			if ( Directory.Exists ( @where ) )
			{
				names = Directory.GetFiles ( @where, "*" + extensionName );
				int
					length = names == null ? 0 : names.Length;
				for ( int i = 0; i < length; i ++ )
					names[i] = FileUtil.GetFirstName ( names[i]);
			}
			return names;
		}

		/// <summary>
		/// Returns the path itself if it is an existing file. Otherwise it returns the nearest
		/// existing folder up the path, or null when there is none.
		/// </summary>
		public static string GetValidFileOrFolderName ( string fileName )
		{
			if ( File.Exists ( fileName ) )
				return fileName;
			return GetValidFolder ( fileName );
		}

		/// <summary>
		/// Removes one trailing portion at a time until the path exists as a folder. Example: for
		/// 'C:\a\b\c.txt' with only 'C:\a' present, it tries 'C:\a\b' and then returns 'C:\a'. For
		/// an existing file it returns the folder holding that file.
		/// </summary>
		public static string GetValidFolder ( string directoryPath )
		{
			while ( directoryPath != null && !Directory.Exists ( directoryPath ) )
			{
				directoryPath = GetParentDirectory ( directoryPath );
			}
			return directoryPath;
		}

		public static string ReplaceLastPortionName ( string fullName, string newLastPortionName)
		{
			// Through GetValidFolder, an existing file's name is replaced within its own folder.
			// For a path that is itself a folder, the new name is placed inside that folder
			// instead of replacing its last portion.
			return FileUtil.GetFullName ( FileUtil.GetValidFolder (fullName), newLastPortionName); 
		}

		public static string GetFullNameToExecutablePath ( string fileName )
		{
			// Application.ExecutablePath names the program file, which is not a folder, so
			// GetValidFolder climbs to its directory and the name is joined there.
			return FileUtil.GetFullName ( FileUtil.GetValidFolder(Application.ExecutablePath), fileName);
		}

		/// <summary>
		/// Returns the bare subfolder names of the Examples folder beside the executable. If that
		/// folder is absent, it shows a reinstall message and returns null.
		/// </summary>
		public static string[] GetExampleNames ()
		{
			string 
				folderName = GetFullNameToExecutablePath ( "Examples");
			if ( Directory.Exists ( folderName) )
			{
				string[]
					names = Directory.GetDirectories(folderName);
				for ( int i=0; i<names.Length; i++)
					names[i] = GetLastPortionName ( names[i] );
				return names;
			}
			System.Windows.Forms.MessageBox.Show ( "This version of CAP does not contain template and example files. " +
				"Please reinstall the program so that it can work correctly."); 
			return null;
		}

		/// <summary>
		/// Drops the last separator and everything after it: 'C:\a\b' gives 'C:\a', and 'C:\a'
		/// gives 'C:'. The argument must be non-null.
		/// </summary>
		public static string GetParentDirectory ( string directoryPath )
		{
			// Backslashes and forward slashes both count as separators; a path with neither gives
			// null, which ends the GetValidFolder loop.
			if ( directoryPath.LastIndexOfAny(new char[] {'\\', '/'}) >= 0 )
				directoryPath = directoryPath.Substring (0, directoryPath.LastIndexOfAny(new char[] {'\\', '/'}));
			else
				directoryPath = null;
			return directoryPath;
		}

		public static bool DeleteDirectoryAll ( string directoryPath )
		{
			int i;
			// Makes up to 10 attempts, 300 ms apart. The first attempt that deletes the tree, or
			// finds the folder already gone, ends the loop. Ten failures add up to about 3 seconds
			// of waiting before the method gives up.
			for (i = 0; i < 10; i++)
			{
				try
				{
					if ( Directory.Exists ( directoryPath ) )
					{
						foreach (string filePath in Directory.GetFiles(directoryPath, "*", SearchOption.AllDirectories))
						{
							// Read-only attributes would make the recursive Directory.Delete
							// throw, so every file and subfolder is reset to Normal first.
							File.SetAttributes(filePath, FileAttributes.Normal);
						}
						foreach (string filePath in Directory.GetDirectories(directoryPath, "*", SearchOption.AllDirectories))
						{
							File.SetAttributes(filePath, FileAttributes.Normal);
						}
						File.SetAttributes(directoryPath, FileAttributes.Normal);

						// Each file and folder is first changed to normal attribute then released for deleting.
						GC.Collect();
						GC.WaitForPendingFinalizers();

						Directory.Delete(directoryPath, true);
					}
					break;
				}
				catch(Exception)
				{
					System.Threading.Thread.Sleep(300);
				}
			}
			// i reaches 10 only when no attempt broke out of the loop.
			if ( i >= 10 )
			{
				MessageBox.Show ( "fails to delete foloder: " + directoryPath );
				return false;
			}
			return true;
		}

		/// <summary>
		/// Reads the layout written by Write(BinaryWriter, char). The Int32 count is read and not
		/// used, and then one char is decoded with the reader's encoding.
		/// </summary>
		public static char ReadChar (BinaryReader inFile)
		{
			int	leng;

			leng = inFile.ReadInt32();
			return (inFile.ReadChar());
		}

		public static char[] ReadChars (BinaryReader inFile)
		{
			int
				leng = inFile.ReadInt32();
			return ReadChars ( inFile, leng );
		}

		/// <summary>
		/// Each byte is widened to one char, so only 8-bit values round-trip, matching the
		/// narrowing done in Write(BinaryWriter, char[]). A zero count returns an empty array
		/// without reading.
		/// </summary>
		public static char[] ReadChars ( BinaryReader inFile, int count )
		{
			char[]
				chars = new char[count];
			if ( count > 0 )
			{
				byte[] 
					bytes = inFile.ReadBytes(count);
				for (int i=0; i<count; i++)
					chars[i] = (char)bytes[i];
			}
			return chars;
		}

		/// <summary>
		/// Returned value are based on blank and tab delimited.
		/// </summary>
		public static string[] ReadLineAndSplit ( StreamReader inFile )
		{
			// Returns null at end of stream. Comment text is not stripped here, unlike
			// ReadNextLineDataWithoutCommentAndSplit.
			string
				data = inFile.ReadLine();
			if ( data == null )
				return null;
			return StringUtil.SplitBlank(data);
		}

		/// <summary>
		/// Returned value are based on blank and tab delimited.
		/// </summary>
		public static string[] ReadNextLineDataWithoutCommentAndSplit ( StreamReader inFile )
		{
			string
				data = ReadNextLineDataWithoutComment ( inFile );
			if ( data == null )
				return null;
			return StringUtil.SplitBlank(data);
		}

		/// <summary>
		/// A zero or negative length reads nothing more and returns null, so an empty string
		/// written by Write(BinaryWriter, string) reads back as null. The text stops at the first
		/// NUL or carriage return through ToString.
		/// </summary>
		public static string ReadString ( BinaryReader inFile)
		{
			int
				leng = inFile.ReadInt32();
			if ( leng > 0 )
				return ToString ( ReadChars ( inFile, leng ) );
			return null;
		}

		/**
		 * Ignor following characters starting from //.
		 */
		public static string ReadNextLineDataWithoutComment ( StreamReader inFile )
		{
			string 
				data;
			int		
				inPos;
			// Lines starting with '//' are skipped entirely. A line with '//' further in keeps
			// only the text before it, so 'x 1 // note' gives 'x 1 '. Blank lines are returned as
			// empty strings, not skipped, and null marks the end of the stream.
			do
			{
				data = inFile.ReadLine( );
				if ( data == null )
					return null;  // end of file.
				inPos = data.IndexOf("//");
			} while ( inPos == 0 );

			if ( inPos > 0 )
				return data.Substring(0, inPos);
			else
				return data;
		}

		/**
		 * Ignor following characters starting from //.
		 * Blang lines will be skipped.
		 */
		public static string ReadNextLineData ( StreamReader inFile )
		{
			// Skips empty lines and lines starting with '//'. Unlike
			// ReadNextLineDataWithoutComment, it keeps a '//' that appears later in the line, and
			// it returns a line of only spaces.
			string 
				data;
			while ( true )
			{
				data = inFile.ReadLine( );
				if ( data == null ) break;
				if ( data.Length <= 0 || data.StartsWith ("//") )
					continue;
				return data;
			} 
			return null;  // end of file.
		}

		
		public static string ReadNextLineWithoutCommentWithTrim ( StreamReader inFile )
		{
			// Comments are stripped before trimming. An empty line gives null, as end of stream
			// does, while a line of only spaces gives an empty string.
			string
				data = ReadNextLineDataWithoutComment ( inFile );
			if ( data != null && data.Length > 0 )
				return data.Trim();
			return null;
		}

		/// <summary>
		///  When the end of the file is reached, return the defaultValue.
		/// </summary>
		public static int ReadNextLeadingInteger ( StreamReader inFile, int defaultValue )
		{
			// Takes the first token of the next non-comment line, and returns defaultValue
			// whenever ReadNextLeadingString gives null. A token that is not an integer makes
			// int.Parse throw.
			string
				data = ReadNextLeadingString ( inFile );
			if ( data == null )
				return defaultValue;
			return int.Parse(data);
		}

		/// <summary>
		/// When the end of the file is reached, return the defaultValue.
		/// </summary>
		public static double ReadNextLeadingDouble ( StreamReader inFile, double defaultValue )
		{
			string
				data = ReadNextLeadingString ( inFile );
			if ( data == null )
				return defaultValue;
			// double.Parse reads the token with the current culture's number format.
			return double.Parse(data);
		}

		/// <summary>
		/// return null if the file reaches the end.
		/// </summary>
		public static string[] ReadNextLineInStrings ( StreamReader inFile )
		{
			// Strips '//' comments before splitting. A comment-only line is skipped, but an empty
			// line is still passed to the splitter.
			string
				line = ReadNextLineDataWithoutComment ( inFile );
			if ( line == null )
				return null;
			return StringUtil.SplitBlank(line);
		}

		/// <summary>
		/// return null if the file reaches the end.
		/// </summary>
		public static double[] ReadNextLineInDoubles ( StreamReader inFile )
		{
			string[]
				data = ReadNextLineInStrings ( inFile );
			if ( data == null )
				return null;
			int
				length = data.Length;
			double[]
				dataInDouble = new double[length];
			// Every token is parsed, so one non-numeric token throws a FormatException and no
			// partial array is returned.
			for ( int i=0; i<length; i++)
				dataInDouble[i] = double.Parse ( data[i] );
			return dataInDouble;
		}

		/// <summary>
		/// return the first string of a line if teher is one. If there is no data the first
		/// string that can be retreived from the file, return null.
		/// </summary>
		public static string ReadNextLeadingString ( StreamReader inFile)
		{
			string[]
				data = ReadNextLineInStrings ( inFile );
			if ( data == null || data.Length == 0 )
				return null;
			return data[0];
		}

		public static string ReadStringToTheEnd ( string fileName )
		{
			if ( !File.Exists ( fileName ) )
				return null;
			// Returns null when the file is missing, or when the read fails after a message box.
			// The finally block closes the reader in both the success and failure paths.
			StreamReader
				inpFile = new StreamReader(fileName);
			string
				str = null;
			try 
			{
				str = inpFile.ReadToEnd ();
			}
			catch
			{
				MessageBox.Show ( "Fail to read data from " + fileName, "File Reading Error");
			}
			finally
			{
				inpFile.Close();
			}	
			return str;
		}

		public static ArrayList ReadStringsInOneArray ( string fileName )
		{
			// Type 1 collects all tokens into one flat list. The ReadLinesEachInStrings wrappers
			// use type 0, one string[] per line.
			return ReadArray ( fileName, 1, 0 );
		}

		/**
		 * the returned are an arraylist of string[].
		 */
		public static ArrayList ReadLinesEachInStrings ( string fileName )
		{
			return ReadArray ( fileName, 0, 0 );
		}
			
		/**
		 * the returned are an arraylist of string[].
		 */
		public static ArrayList ReadLinesEachInStrings ( string fileName, int nuOfLinesToSkip )
		{
			return ReadArray ( fileName, 0, nuOfLinesToSkip );
		}

		/// <summary>
		/// Read strings with comment excluded.
		/// </summary>
		public static ArrayList ReadAllLinesWithoutComments(string fileName)
		{
			if (!File.Exists(fileName))
				return null;
			ArrayList
				arrayList = null;
			StreamReader
				inpFile = new StreamReader(fileName);
			try 
			{
				// Each comment-stripped, non-empty line is stored as a string, and lines of only
				// spaces are kept. On a read error the message is shown and the lines gathered so
				// far are returned.
				arrayList = new ArrayList();
				string
					str = "";
				while ( str != null )
				{
					str = FileUtil.ReadNextLineDataWithoutComment(inpFile);
					if (str != null && str.Length > 0)
						arrayList.Add ( str );
				}
			}
			catch
			{
				MessageBox.Show ( "Fail to read data from " + fileName, "File Reading Error");
			}
			finally
			{
				inpFile.Close();
			}	
			return arrayList;
		}

		static ArrayList ReadArray ( string fileName, int type, int nuOfLinesToSkip )
		{
			if ( !File.Exists ( fileName ) )
				return null;
			ArrayList 
				arrayList = null;
			StreamReader
				inpFile = new StreamReader(fileName);
			try 
			{
				// Type 0 gives one string[] per line, and any other value gives one flat token
				// list. On a read error the method returns null after the message, because
				// arrayList is assigned only after the inner reader returns.
				if ( type == 0 ) // lines
					arrayList = ReadLinesEachInStrings ( inpFile, nuOfLinesToSkip );
				else
					arrayList = ReadStringsIntoOneArray ( inpFile, nuOfLinesToSkip );
			}
			catch
			{
				MessageBox.Show ( "Fail to read data from " + fileName, "File Reading Error");
			}
			finally
			{
				inpFile.Close();
			}	
			return arrayList;
		}

		/// <summary>
		/// All strings are in a single array that may contain multiple
		/// lines.
		/// </summary>
		public static ArrayList ReadStringsIntoOneArray ( StreamReader inpFile, int nuOfLinesToSkip )
		{
			ArrayList
				dataList = new ArrayList();
			
			// The first line is read before the skip loop, so nuOfLinesToSkip lines are discarded.
			// Example: with 2, lines one and two are dropped and the third non-comment line is the
			// first kept.
			string[]
				strings = FileUtil.ReadNextLineInStrings(inpFile);
			for ( int i=0; i<nuOfLinesToSkip; i++)
			{
				strings = FileUtil.ReadNextLineInStrings(inpFile);
			}

			// Continues until end of stream, adding each token of every line in order to the same
			// list.
			while ( strings != null )
			{
				foreach ( string str in strings )
				{
					dataList.Add ( str );
				}
				strings = FileUtil.ReadNextLineInStrings(inpFile);
			}
			return dataList;
		}

		/// <summary>
		/// Each line is in a strings.
		/// </summary>
		public static ArrayList ReadLinesEachInStrings ( StreamReader inpFile, int nuOfLinesToSkip )
		{
			ArrayList
				dataList = new ArrayList();
			
			// Uses the same skip rule as ReadStringsIntoOneArray. Each remaining line, including
			// an empty one, is stored as its own string[].
			string[]
				strings = FileUtil.ReadNextLineInStrings(inpFile);
			for ( int i=0; i<nuOfLinesToSkip; i++)
			{
				strings = FileUtil.ReadNextLineInStrings(inpFile);
			}

			while ( strings != null )
			{
				dataList.Add ( strings );
				strings = FileUtil.ReadNextLineInStrings(inpFile);
			}
			return dataList;
		}

		public static ArrayList Read ( string fileName )
		{
			if ( !File.Exists ( fileName ) )
				return null;
			// The using block closes the reader, but a read error reaches the caller instead of
			// showing a message.
			using ( StreamReader inpFile = new StreamReader(fileName) )
				return ReadLinesEachInStrings(inpFile, 0);
		}

		/// <summary>
		/// Each line is in a strings.
		/// </summary>
		public static ArrayList Read ( string fileName , int noOfColumns )
		{
			if ( !File.Exists ( fileName ) )
				return null;
			ArrayList 
				arrayList = null;
			StreamReader
				inpFile = new StreamReader(fileName);
			try 
			{
				// On a read error the message is shown and null is returned.
				arrayList = Read(inpFile, noOfColumns);
			}
			catch
			{
				MessageBox.Show ( "Fail to read data from " + fileName, "File Reading Error");
			}
			finally
			{
				inpFile.Close();
			}	
			return arrayList;
		}

		/// <summary>
		/// Lines longer than noOfColumns are cut to their first noOfColumns tokens, shorter
		/// non-empty lines are kept as they are, and lines with no tokens are dropped. Example:
		/// with 3, tokens a b c d become a b c, and a b stays a b.
		/// </summary>
		public static ArrayList Read ( StreamReader inpFile, int noOfColumns)
		{
			ArrayList
				arrayList = new ArrayList();
			string[]
				line = FileUtil.ReadNextLineInStrings( inpFile );
			while ( line != null )
			{
				if ( line.Length > noOfColumns )
				{
					string[]
						lineTrimmed = new string[noOfColumns];
					for (int i=0; i<noOfColumns; i++)
						lineTrimmed[i] = line[i];
					arrayList.Add ( lineTrimmed );
				}
				else if ( line.Length != 0 )
					arrayList.Add ( line );
				line = FileUtil.ReadNextLineInStrings( inpFile );
			}
			return arrayList;
		}

		/// <summary>
		/// Stops at the first NUL or carriage return, and uses all chars when neither is present.
		/// Example: {'a','b','\r','c'} gives "ab".
		/// </summary>
		public static string ToString ( char[] chars )
		{
			int
				length = chars.Length;
			for ( int i=0; i<chars.Length; i++)
			{
				if ( chars[i] == 0 || chars[i] == '\r' )
				{
					length = i;
					break;
				}
			}
			return new string ( chars, 0, length );
		}

		public static void OverWriteToFile ( string outFileName, string content )
		{
			// Creates or truncates the file, then writes content followed by a newline.
			StreamWriter
				outFile = new StreamWriter ( outFileName );
			outFile.WriteLine ( content );
			outFile.Close();
		}

		public static void Write ( BinaryWriter outFile, char char1 )
		{
			// Writes ONEBYTE as an Int32 count, then the char narrowed to one byte, which keeps
			// only its low 8 bits.
			outFile.Write ( ONEBYTE );
			outFile.Write ( (byte)char1 );
		}

		/// <summary>
		/// Writes an Int32 length, then one byte per char holding its low 8 bits. A null array
		/// writes just a zero length. ReadChars(BinaryReader) reads this layout back.
		/// </summary>
		public static void Write ( BinaryWriter outFile, char[] chars )
		{
			int
				length = chars == null ? 0 : chars.Length;
			outFile.Write ( length );
			if ( length > 0 )
			{ 
				byte[]
					bytes = new byte[length];
				for ( int i=0; i<length; i++)
				{
					bytes[i] = (byte)chars[i];
				}
				outFile.Write ( bytes );
			} 
		}

		/// <summary>
		/// Writes the strings one after another with no count in front, so a reader must know how
		/// many to expect. A null array writes nothing.
		/// </summary>
		public static void Write ( BinaryWriter outFile, string[] strs )
		{
			int
				length = strs == null ? 0 : strs.Length;
			if ( length > 0 )
			{ 
				for ( int i=0; i<length; i++)
				{
					FileUtil.Write ( outFile, strs[i] );
				}
			} 
		}

		/// <summary>
		/// Null and empty both become a single zero length, which ReadString returns as null.
		/// </summary>
		public static void Write ( BinaryWriter outFile, string str)
		{
			int
				length = str == null || str.Length == 0 ? 0 : str.Length;
			if ( length == 0 )
			{
				outFile.Write ( length );
			}
			else
				FileUtil.Write(outFile, str.ToCharArray());
		}

		/// <summary>
		/// Write str to outfile and terminate it with '\r\n'.
		/// </summary>
		public static void Write ( StreamWriter outFile, string str)
		{
			// A null string writes nothing, not even a blank line.
			if (str == null)
				return;
			outFile.WriteLine( str );
		}

		/// <summary>
		/// Write headers to outfile and terminate it with '\r\n'.
		/// </summary>
		public static void Write ( StreamWriter outFile, string[] headers)
		{
			// Each header is followed by one space, and a null or empty header becomes a single
			// space. Example: {"x", null, "y"} writes "x  y " and then a newline.
			if (headers == null)
				return;
			foreach ( string str in headers )
			{
				if ( str != null && str.Length > 0 )
					outFile.Write(str.ToString () + " ");
				else
					outFile.Write(" ");
			}
			outFile.WriteLine(  );
		}

		/// <summary>
		/// Write arrayList to outfile. the arraylist may contain an array of strings.
		/// </summary>
		public static void Write ( StreamWriter outFile, ArrayList aList )
		{
			// The type of the first element sets the format for the whole list: string[] rows or
			// ArrayList rows, each item followed by a space and each row by a newline. Lists of
			// any other element type write nothing. foreach casts every element to the first one's
			// type, and a null row writes an empty line.
			if ( aList == null || aList.Count == 0 ) return;
			if ( aList[0] is string[] )
			{
				foreach ( string[] strings in aList )
				{
					if (strings != null)
					{ 
						for ( int i=0; i<strings.Length; i++)
							if ( strings[i] == null )
								outFile.Write (" ");
							else
								outFile.Write(strings[i].ToString () + " ");
					}
					outFile.WriteLine(  );
				}
			}
			else if ( aList[0] is ArrayList )
			{
				foreach ( ArrayList strings in aList )
				{
					if (strings != null)
					{ 
						for ( int i=0; i<strings.Count; i++)
							if ( strings[i] == null )
								outFile.Write (" ");
							else
								outFile.Write(strings[i].ToString () + " ");
					}
					outFile.WriteLine(  );
				}
			}
		}

		/// <summary>
		/// Asks before replacing an existing file, and returns false without writing if the user
		/// declines. Writes without a title or headers.
		/// </summary>
		public static bool Write ( string fileName, ArrayList aList )
		{
			if ( File.Exists( fileName ))
			{
				if ( !DialogResult.Yes.Equals ( MessageUtil.Confirmation ( 
					"Do you want to overwrite file " + fileName + "?" ) ) )
					return false;
			}
			return WriteAlways ( fileName, aList, null, null);
		}
 
		public static void WriteDouble ( WriteBinary bf, ArrayList doubleList )
		{
			// Each element is unboxed as double, so the list must hold only doubles. They are
			// passed to bf.Write in list order.
			foreach ( double dv in doubleList)
				bf.Write ( dv );
		}

		public static bool WriteAndOpen ( string fileName, ArrayList aList, string[] headers, string title )
		{
			if ( File.Exists( fileName ))
			{
				if ( !DialogResult.Yes.Equals ( MessageUtil.Confirmation ( 
					"Do you want to overwrite file " + fileName + "?" ) ) )
					return false;
			}
			// ViewFile runs only if WriteAlways succeeded, because && short-circuits. A failed
			// launch still leaves the written file in place.
			return FileUtil.WriteAlways ( fileName, aList, headers, title ) && FileUtil.ViewFile ( fileName );
		}

		public static bool WriteAndOpen ( string fileName, ArrayList aList )
		{
			if ( File.Exists( fileName ))
			{
				if ( !DialogResult.Yes.Equals ( MessageUtil.Confirmation ( 
					"Do you want to overwrite file " + fileName + "?" ) ) )
					return false;
			}
			// Same as the four-argument form, but with no title or headers.
			return FileUtil.WriteAlways ( fileName, aList, null, null) && FileUtil.ViewFile ( fileName );
		}

		public static StreamWriter GetStreamWriter ( string fileName )
		{
			// Any failure to open, such as a missing folder or a locked file, becomes null, which
			// GetStreamWriterWithWarning reports.
			try 
			{
				return new StreamWriter ( fileName );
			}
			catch
			{
				return null;
			}
		}

		public static StreamWriter GetStreamWriterWithWarning ( string fileName )
		{
			StreamWriter
				stream = GetStreamWriter ( fileName );
			if ( stream == null )
				System.Windows.Forms.MessageBox.Show ( "Fail to open file " + fileName);
			return stream;
		}

		public static bool WriteAlways ( string fileName, ArrayList aList, string[] headers, string title )
		{
			// write by rows and then by columns.
			StreamWriter
				outFile = GetStreamWriterWithWarning ( fileName );
			if ( outFile == null ) 
				return false;
			bool
				success = false;
			// Writes the title line, then the header row, then the rows, skipping any that are
			// null. Returns true only when all writing finished. An error shows a message and
			// returns false, and the writer is closed in finally.
			try 
			{
				if ( title != null )
					Write ( outFile, title );
				if ( headers != null )
					Write ( outFile, headers );
				if ( aList != null ) 
					Write ( outFile, aList );
				success = true;
			}
			catch
			{
				MessageBox.Show ( "Fail to write data to file " + fileName );
			}
			finally
			{
				outFile.Close();
			}	
			return success;
		}

		/// <summary>
		/// Joins the lines with no separator, so line breaks are lost: lines 'a' and 'b' give 'ab'.
		/// GetFileContentList closes the reader.
		/// </summary>
		public static string GetFileContentInString ( StreamReader inFile )
		{
			ArrayList
				list = FileUtil.GetFileContentList ( inFile );
			string
				string1 = "";
			for ( int i=0; i<list.Count; i++)
				string1 += (string) list[i];
			return string1;
		}

		/// <summary>
		/// One element per line, in file order. The reader is closed afterwards.
		/// </summary>
		public static string[] GetFileContentInArray ( StreamReader inFile )
		{
			ArrayList
				list = FileUtil.GetFileContentList ( inFile );
			string[]
				array = new string[list.Count];
			for ( int i=0; i<list.Count; i++)
				array[i] = (string) list[i];
			return array;
		}

		/// <summary>
		/// Reads every line and closes inFile in finally, so the caller cannot use that reader
		/// afterwards. A read error is swallowed and the lines read so far are returned.
		/// </summary>
		public static ArrayList GetFileContentList ( StreamReader inFile )
		{
			ArrayList
				arrayList = new ArrayList();
			try 
			{
				string
					lineString;
				while ( (lineString=inFile.ReadLine()) != null)
					arrayList.Add ( lineString );
			}
			catch
			{}
			finally
			{
				inFile.Close();
			}	
			return arrayList;
		}

		/// <summary>
		/// Looks only at the first line: a file whose first line is empty counts as empty even if
		/// later lines hold text. A read error also gives false.
		/// </summary>
		public static bool HasFileContainedContent ( string fileName )
		{
			if ( !File.Exists(fileName) )
				return false;
			StreamReader
				inFile = new StreamReader ( fileName );
			bool
				hasContent = true;
			try 
			{
				string
					line = inFile.ReadLine();
				if ( line == null || line.Length == 0)
					hasContent = false;
			}
			catch
			{
				hasContent = false;}
			finally
			{
				inFile.Close();
			}	
			return hasContent;
		}

		public static bool IsFileLaterThanNow ( string fileName)
		{
			if ( !File.Exists(fileName) )
				return false;
			// Compares the local last-write time with the local current time, and is true only
			// when the file time is later.
			if ( (File.GetLastWriteTime ( fileName )).CompareTo(DateTime.Now) > 0 )
				return true;
			return false;
		}

		/// <summary>
		/// Polls once per second, and maxSec is the number of polls, so the wait is about maxSec
		/// seconds. Zero or negative means 1,000,000 polls. Thread.Sleep blocks the calling thread,
		/// so a UI thread stops responding while it waits.
		/// </summary>
		public static bool WaitUntilFileAppear ( string fileNameSts, int maxSec )
		{
			if ( maxSec <= 0 )
				maxSec = 1000000; // about 10 days.
			int
				count = 0;
			bool
				exists = File.Exists( fileNameSts );
			while ( !exists && count < maxSec ) 
			{
				System.Threading.Thread.Sleep (1000);
				exists = File.Exists( fileNameSts );
				count ++;
			}
			return exists;
		}

		/// <summary>
		/// Same polling as WaitUntilFileAppear. Returns true once the file is gone, and false if it
		/// still exists after the last poll.
		/// </summary>
		public static bool WaitUntilFileDisappear ( string fileNameSts, int maxSec )
		{
			if ( maxSec <= 0 )
				maxSec = 1000000; // about 10 days.
			int
				count = 0;
			bool
				exists = File.Exists( fileNameSts );
			while ( exists && count < maxSec ) 
			{
				System.Threading.Thread.Sleep (1000);
				exists = File.Exists( fileNameSts );
				count ++;
			}
			return !exists;
		}

		/// <summary>
		/// Returns true only when it created the file, and leaves an existing file untouched.
		/// </summary>
		public static bool CreateEmptyFileIfNotExist ( string fullName)
		{
			if ( !File.Exists ( fullName ) )
			{
				CreateEmptyFile ( fullName );
				return true;
			}
			return false;
		}

		public static void CreateEmptyFile ( string fullName )
		{
			// File.CreateText creates or truncates the file, and closing it at once leaves it
			// empty.
			File.CreateText(fullName).Close();
		}

		/// <summary>
		/// File.Delete does not treat a missing file as an error. Other failures throw out of the
		/// loop.
		/// </summary>
		public static void DeleteAll ( string[] grupNames )
		{
			if ( grupNames == null )
				return;
			foreach ( string fileName in grupNames )
			{
				File.Delete ( fileName );
			}
		}

		public static void DeleteAll ( ArrayList names )
		{
			if ( names == null )
				return;
			foreach ( string fileName in names )
			{
				File.Delete ( fileName );
			}
		}

		public static void Move ( string sourceFile, string destinationFile )
		{
			// The destination is deleted first because File.Move does not replace an existing
			// file. It is removed even when the source is missing.
			File.Delete ( destinationFile );
			if ( File.Exists ( sourceFile ) )
				File.Move ( sourceFile, destinationFile );
		}

		/// <summary>
		/// Returns the index of the first existing path in list order, or -1 when none exist or the
		/// list is empty.
		/// </summary>
		public static int GetIndexOfFirstFileThatExists ( ArrayList names )
		{
			for ( int i=0; i<names.Count; i++)
			{
				if ( System.IO.File.Exists((string)names[i]) )
					return i;
			}
			return -1;
		}

		/// <summary>
		/// Return a sorted list that stores an array of doubles with the key of "#aaa-#bbb",
		/// If error, return null.
		/// </summary>
		public static SortedList GetDataFromNodeDofFile ( string fileName, int noOfCoumnsMin )
		{
			// Reads the file through ReadAsciiFlexibleFormat, and the first data line sets the
			// column count. Columns 0 and 1 form the key 'a-b', column 2 is not stored, and
			// columns 3 onward are parsed as doubles. Example: a first line with 12, 3, 0, 1.5,
			// 2.0 gives key '12-3' holding {1.5, 2.0}.
			SortedList
				table = new SortedList();
			ReadAsciiFlexibleFormat
				inpFile = new ReadAsciiFlexibleFormat(fileName);
			if ( !inpFile.OpenFile() )
				return null;
			string[]
				data = inpFile.GetNextLineDataInArray();
			if ( data == null )
			{
				inpFile.CloseFile();
				return null;
			}
			int
				noOfCoumns = data.Length;
			if ( noOfCoumns < noOfCoumnsMin )
			{
				// Too few columns in the first line shows a message, closes the file and returns
				// null.
				MessageBox.Show ( "At least " + noOfCoumnsMin + " columns of data are required in File " + fileName);
				inpFile.CloseFile();
				return null;
			}
			int
				noOfAttributes = noOfCoumns - 3;
			try
			{
				while ( data != null )
				{
					// Later lines shorter than the first are skipped; extra columns are ignored; a
					// repeated key throws from SortedList.Add, after the file is closed.
					if ( data.Length >= noOfCoumns )
					{
						string
							key = data[0] + "-" + data[1];
						double[]
							attributes = new double[noOfAttributes];
						for ( int i=0; i<noOfAttributes; i++)
							attributes[i] = double.Parse ( data[i+3] );
						// Keys sort as strings, so '10-1' comes before '2-1'.
						table.Add ( key, attributes);
					}
					data = inpFile.GetNextLineDataInArray();
				}
			}
			finally
			{
				inpFile.CloseFile();
			}
			return table;
		}

		/// <summary>
		/// Each failed deletion is swallowed, so the remaining names are still tried. A null array
		/// throws from foreach.
		/// </summary>
		public static void DeleteFiles ( string [] fileNames )
		{
			foreach ( string fileName in fileNames )
			{
				try
				{
					File.Delete ( fileName );
				}
				catch
				{}
			}
		}

		public static void DeleteFiles ( string path, ArrayList filesToBeDelted )
		{
			// Names are joined to path with a backslash. The first failure ends the loop and shows
			// a message naming that file, so later names are not tried.
			string
				pathName = path + @"\", fileName = null;
			try 
			{
				foreach ( string tmpName in filesToBeDelted )
				{
					fileName = pathName + tmpName;
					File.Delete ( fileName );
				}
			}
			catch ( Exception e)
			{
				MessageBox.Show ( e.Message, "Fail to delete file " + fileName + ".");
			}
		}

		public static void DeleteFileIfExits ( string fileName )
		{
			// File.Exists returns false for a null name, so nothing is deleted in that case.
			if ( File.Exists ( fileName ) )
				File.Delete ( fileName );
		}

		/// <summary>
		/// Splits at the first dot, not the last, so 'run.v2.cap' becomes base 'run' and extension
		/// 'v2.cap'. Tries the name as given, then inserts 1, 2 and so on before the extension
		/// until no folder of that name exists. Example: with folders 'proj.cap' and 'proj1.cap'
		/// present, 'proj.cap' gives 'proj2.cap'. Only folders are checked; a file with that name
		/// does not count.
		/// </summary>
		public static string GetNewProjectName ( string existingFileName, string folderName )
		{
			string 
				file;
			string
				ext = "";
			
			file = existingFileName;
			int
				loc = file.IndexOf(".");
			if (loc > 0)
			{
				ext = file.Substring(loc+1);
				file = file.Substring(0, loc);
			}
			int
				i=0;
			string
				name = file;
			if (loc > 0)
				name = name + "." + ext;
			while ( Directory.Exists ( folderName + @"\" + name ) )
			{
				i++;
				name = file + i.ToString();
				if (loc > 0)
					name = name + "." + ext;
			}

			return name;
		}

		public static string GetCurrentTime()
		{
			// Uses the current culture's short time and date patterns.
			return "Time:" + DateTime.Now.ToShortTimeString() + " " + DateTime.Now.ToShortDateString();
		}

		/// <summary>
		/// Picks the .exe in the top folder with the latest creation time, and the first one found
		/// wins a tie. Files created no later than the fixed starting time are never chosen.
		/// Returns null when none qualify or the folder is missing.
		/// </summary>
		public static string GetNewestExeFileFullName ( string folder )
		{
			if ( !Directory.Exists ( folder ) )
				return null;
			string[]
				names = Directory.GetFiles ( folder, "*.exe", SearchOption.TopDirectoryOnly );
			string
				newestName = null;
			DateTime
				newestTime = new DateTime ( 1999,1,1);
			foreach ( string fullName in names )
			{
				DateTime
					createTime = File.GetCreationTime ( fullName );
				if ( createTime.CompareTo(newestTime) > 0 )
				{
					newestTime = createTime;
					newestName = fullName;
				}
			}
			return newestName;
		}
		/// <summary>
		/// Finds the sibling folder listed just before lcdName1, in the order
		/// Directory.GetDirectories returns. If lcdName1 is first, the sibling after it is
		/// returned. If it is the only folder, the input comes back unchanged, and if it is not
		/// found, the last sibling is returned. Matching is exact, so lcdName1 must be spelled as
		/// the listing reports it.
		/// </summary>
		public static string GetPreviousFolder(string lcdName1)
		{
			if (lcdName1 == null)
				return null;
			string 
				previousName = lcdName1;
			string[]
				names = Directory.GetDirectories(FileUtil.GetParentDirectory(lcdName1));
			if ( names != null && names.Length > 1 )
			{
				previousName = null;
				bool 
					found = false;
				foreach ( string name in names )
				{
					if ( lcdName1.Equals ( name ) )
					{
						found = true;
						if ( previousName == null )
							continue;
						break;
					}
					previousName = name;
					if ( found )
						break;
				}
			}
			return previousName;
		}
	}
}
