/*
 * Checks the static FileUtil helpers against real files in folders from Temp.NewFolder, and
 * against in-memory readers for the line-reading calls. Each test covers one group: existence
 * checks, names taken apart as strings, paths on disk, copying, deleting and moving, reading lines
 * and files, writing text and binary data, starting the configured viewer programs, and file
 * times. Calls that show a message box run inside Boxes.Close or Boxes.Answer, and the returned
 * texts are checked. The expected paths show that FileUtil joins names with a backslash. The
 * viewer test runs sh scripts made executable with chmod.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using com.solvetix.UtilG;
using Xunit;

namespace com.solvetix.Tests
{
	public class FileUtilTests
	{
		static string Write(string dir, string name, string text)
		{
			string file = Path.Combine(dir, name);
			File.WriteAllText(file, text);
			return file;
		}

		static StreamReader Reader(string text)
		{
			// The text is encoded as UTF-8 in memory, so the stream-reading calls are tested
			// without a file.
			return new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(text)));
		}

		static string ExeFolder()
		{
			// The folder of the running test host, against which the paths FileUtil builds from
			// the executable are compared.
			return FileUtil.GetParentDirectory(Application.ExecutablePath);
		}

		[Fact]
		public void Checks()
		{
			string d = Temp.NewFolder();
			string inp = Write(d, "in.txt", ""), outp = d + "/out.txt";
			// With no output file the output must be regenerated. Ageing the input by a minute
			// makes it unnecessary, and moving the input a minute ahead makes it necessary again.
			Assert.True(FileUtil.NeedToRegenerateOutfile(inp, outp));
			Write(d, "out.txt", "");
			File.SetLastWriteTime(inp, DateTime.Now.AddMinutes(-1));
			Assert.False(FileUtil.NeedToRegenerateOutfile(inp, outp));
			File.SetLastWriteTime(inp, DateTime.Now.AddMinutes(1));
			Assert.True(FileUtil.NeedToRegenerateOutfile(inp, outp));

			// GetAlternateFileName gives the first name when that file exists and the second
			// otherwise.
			Assert.Equal(outp, FileUtil.GetAlternateFileName(d + "/none", outp));
			Assert.Equal(inp, FileUtil.GetAlternateFileName(inp, outp));
			Assert.True(FileUtil.FileExists(d, "in.txt"));
			Assert.False(FileUtil.FileExists(d, "none"));
			// A blank name counts as existing and shows no box; only a missing real name gives
			// false and the "File Name Error!" box.
			Assert.True(FileUtil.DoesFileExist(d, " "));
			Assert.True(FileUtil.DoesFileExist(d, "in.txt"));
			bool found = true;
			var texts = Boxes.Close(() => found = FileUtil.DoesFileExist(d, "none"));
			Assert.False(found);
			Assert.Contains("File Name Error!", texts);
			Assert.True(FileUtil.CheckFileExistAndIfNotQuery(d, ""));
			Assert.True(FileUtil.CheckFileExistAndIfNotQuery(d, "in.txt"));
			// DirectoryExists takes a parent folder and a name, so a folder is checked through its
			// own parent here.
			Assert.True(FileUtil.DirectoryExists(Path.GetDirectoryName(d), Path.GetFileName(d)));
			Assert.False(FileUtil.DirectoryExists(d, "sub"));
		}

		[Fact]
		public void NamesFromStrings()
		{
			// GetFullName joins with a backslash without doubling a trailing one, and returns the
			// bare name when the folder is empty.
			Assert.Equal(@"C:\abc\x.txt", FileUtil.GetFullName(@"C:\abc", "x.txt"));
			Assert.Equal(@"C:\abc\x.txt", FileUtil.GetFullName(@"C:\abc\", "x.txt"));
			Assert.Equal("x.txt", FileUtil.GetFullName("", "x.txt"));
			Assert.Equal("xyz.txt", FileUtil.GetLastPortionName(@"C:\abc\xyz.txt"));
			Assert.Equal("xyz", FileUtil.GetLastPortionName("/abc/xyz"));
			// The ending "4.txt" is stripped only where it matches: xyz4.txt gives xyz, and
			// uvw5.txt stays whole.
			Assert.Equal(new ArrayList { "xyz", "uvw5.txt" }, FileUtil.GetLastPortionNames(new[] { @"C:\a\xyz4.txt", @"C:\a\uvw5.txt" }, "4.txt"));
			Assert.Equal(6, FileUtil.GetLastFolderNameEndingIndex(@"C:\abc\xyz"));
			Assert.Equal(6, FileUtil.GetLastFolderNameEndingIndex("http://xyz"));
			Assert.Equal("xyz", FileUtil.GetFirstName(@"abc\xyz.txt"));
			// A name that is only a leading dot and extension is kept whole rather than emptied.
			Assert.Equal(".cfg", FileUtil.GetFirstName(".cfg"));
			Assert.Equal("xyz", FileUtil.GetLastPortionNameWithoutExtension(@"abc\xyz.txt"));
			Assert.Equal("xyz", FileUtil.GetLastPortionNameWithoutExtension(@"abc\xyz2.txt", "2.txt"));
			// A last portion with no extension gives null, not the portion itself.
			Assert.Null(FileUtil.GetLastPortionNameWithoutExtension(@"abc\xyz"));
			Assert.Equal("xyz4.txt", FileUtil.GetPortionNameWithGivenExtension(@"C:\abc\xyz4.txt", "4.txt"));
			Assert.Null(FileUtil.GetPortionNameWithGivenExtension(@"C:\abc\xyz", ".txt"));
			Assert.Equal(@"C:\abc", FileUtil.GetParentDirectory(@"C:\abc\xyz"));
			Assert.Equal("/abc", FileUtil.GetParentDirectory("/abc/xyz"));
			// A name with no separator has no parent and gives null.
			Assert.Null(FileUtil.GetParentDirectory("abc"));
		}

		[Fact]
		public void PathsOnDisk()
		{
			string d = Temp.NewFolder();
			string a = Write(d, "a.txt", ""), b = Write(d, "b.txt", "");
			// GetValidFolder walks up to the nearest folder that exists: d/no/such gives d.
			Assert.Equal(d, FileUtil.GetValidFolder(d + "/no/such"));
			Assert.Equal(a, FileUtil.GetValidFileOrFolderName(a));
			// An existing file is returned as it is, and a missing one gives its folder.
			Assert.Equal(d, FileUtil.GetValidFileOrFolderName(d + "/none.txt"));
			Assert.Equal(d + "\\c.txt", FileUtil.ReplaceLastPortionName(a, "c.txt"));
			Assert.Equal(ExeFolder() + "\\x", FileUtil.GetFullNameToExecutablePath("x"));
			// Names are sorted because the order files come back from the disk is not fixed.
			Assert.Equal(new[] { "a", "b" }, Sorted(FileUtil.GetFirstNames(d, ".txt")));

			// The first call creates the missing folder and gives null; the second finds it and
			// gives an empty array.
			Assert.Null(FileUtil.GetFileNamesFromDirectoryCreatedIfNotExist(d + "/new", "*.txt"));
			Assert.Empty(FileUtil.GetFileNamesFromDirectoryCreatedIfNotExist(d + "/new", "*.txt"));
			Assert.Equal(new[] { a, b }, Sorted(FileUtil.GetFileNamesFromDirectoryCreatedIfNotExist(d, "*.txt")));

			Assert.Equal("p.cap", FileUtil.GetNewProjectName("p.cap", d));
			Directory.CreateDirectory(d + "/p.cap");
			Directory.CreateDirectory(d + "/p1.cap");
			// With p.cap and p1.cap both taken, the number goes before the extension and counts up
			// to the first free name, p2.cap.
			Assert.Equal("p2.cap", FileUtil.GetNewProjectName("p.cap", d));

			// With two subfolders the previous of either is the other; with one, the name itself.
			string e = Temp.NewFolder();
			Directory.CreateDirectory(e + "/x");
			Assert.Equal(e + "/x", FileUtil.GetPreviousFolder(e + "/x"));
			Directory.CreateDirectory(e + "/y");
			Assert.Equal(e + "/y", FileUtil.GetPreviousFolder(e + "/x"));
			Assert.Equal(e + "/x", FileUtil.GetPreviousFolder(e + "/y"));

			Assert.Null(FileUtil.GetNewestExeFileFullName(d + "/none"));
			// Both a missing folder and a folder without .exe files give null.
			Assert.Null(FileUtil.GetNewestExeFileFullName(d));
			string exe = Write(d, "old.exe", "");
			// The pause makes the two write times differ by more than a second, so the newer file
			// is certain to win.
			Thread.Sleep(1100);
			string newer = Write(d, "new.exe", "");
			Assert.Equal(newer, FileUtil.GetNewestExeFileFullName(d));

			string examples = ExeFolder() + "/Examples";
			// made records whether the test created Examples, so finally removes either the whole
			// folder or only the Jacket folder it added.
			bool made = !Directory.Exists(examples);
			try
			{
				Directory.CreateDirectory(examples + "/Jacket");
				Assert.Contains("Jacket", FileUtil.GetExampleNames());
			}
			finally
			{
				Directory.Delete(made ? examples : examples + "/Jacket", true);
			}
		}

		static string[] Sorted(string[] names)
		{
			Array.Sort(names, StringComparer.Ordinal);
			return names;
		}

		[Fact]
		public void Copying()
		{
			string src = Temp.NewFolder(), dst = Temp.NewFolder();
			Write(src, "a.txt", "A");
			Write(src, "b.txt", "B");
			Directory.CreateDirectory(src + "/sub/deep");
			Write(src + "/sub/deep", "c.txt", "C");

			FileUtil.CopyFile(src, dst, "a.txt");
			// A source that does not exist is passed over without an exception.
			FileUtil.CopyFile(src, dst, "none.txt");
			Assert.Equal("A", File.ReadAllText(dst + "/a.txt"));
			FileUtil.CopyFiles(src, dst, new[] { "a.txt", "b.txt" });
			Assert.Equal("B", File.ReadAllText(dst + "/b.txt"));
			Write(dst, "a.txt", "old");
			// Even with false as the fourth argument, an existing target is overwritten and true
			// is returned.
			Assert.True(FileUtil.CopyFile(src, dst, "a.txt", false));
			Assert.Equal("A", File.ReadAllText(dst + "/a.txt"));

			// Mode -1 skips files that exist and copies the others; mode 1 overwrites.
			Write(dst, "a.txt", "old");
			File.Delete(dst + "/b.txt");
			int mode = -1;
			Assert.True(FileUtil.CopyFilesWithWarnging(src, dst, new[] { "a.txt", "b.txt" }, ref mode));
			Assert.Equal("old", File.ReadAllText(dst + "/a.txt"));
			Assert.Equal("B", File.ReadAllText(dst + "/b.txt"));
			mode = 1;
			Assert.True(FileUtil.CopyFileWithWarnging(src, dst, "a.txt", ref mode));
			Assert.Equal("A", File.ReadAllText(dst + "/a.txt"));

			string whole = Temp.NewFolder() + "/copy";
			// CopyDirectory copies nested subfolders too, down to sub/deep.
			FileUtil.CopyDirectory(src, whole);
			Assert.Equal("C", File.ReadAllText(whole + "/sub/deep/c.txt"));
			string part = Temp.NewFolder();
			FileUtil.CopySubdirectory(src, part, "sub");
			// Naming a subfolder that does not exist copies nothing and creates no folder.
			FileUtil.CopySubdirectory(src, part, "none");
			Assert.Equal("C", File.ReadAllText(part + "/sub/deep/c.txt"));
			Assert.False(Directory.Exists(part + "/none"));
		}

		[Fact]
		public void DeletingAndMoving()
		{
			string d = Temp.NewFolder();
			FileUtil.DeleteAll(new[] { Write(d, "a", ""), Write(d, "b", "") });
			FileUtil.DeleteAll(new ArrayList { Write(d, "c", "") });
			// A missing path in the list is skipped without stopping the others.
			FileUtil.DeleteFiles(new[] { Write(d, "e", ""), d + "/none" });
			Write(d, "f", "");
			Write(d, "g", "");
			// These names are taken relative to the folder given first.
			FileUtil.DeleteFiles(d, new ArrayList { "f", "g" });
			FileUtil.DeleteFileIfExits(Write(d, "h", ""));
			FileUtil.DeleteFileIfExits(d + "/none");
			Assert.Empty(Directory.GetFiles(d));

			string from = Write(d, "from", "1"), to = Write(d, "to", "2");
			// Move replaces a target that already exists.
			FileUtil.Move(from, to);
			Assert.Equal("1", File.ReadAllText(to));
			Assert.False(File.Exists(from));
			// Moving again once the source is gone leaves no target: the test expects the existing
			// target to be deleted.
			FileUtil.Move(from, to);
			Assert.False(File.Exists(to));

			// True when the file is made, and false when it already exists.
			Assert.True(FileUtil.CreateEmptyFileIfNotExist(d + "/empty"));
			File.WriteAllText(d + "/empty", "x");
			Assert.False(FileUtil.CreateEmptyFileIfNotExist(d + "/empty"));
			FileUtil.CreateEmptyFile(d + "/empty");
			// CreateEmptyFile truncates an existing file to zero bytes.
			Assert.Equal(0, new FileInfo(d + "/empty").Length);

			Directory.CreateDirectory(d + "/sub");
			File.SetAttributes(Write(d + "/sub", "ro", ""), FileAttributes.ReadOnly);
			// The read-only file in a subfolder does not stop the delete, and deleting an already
			// missing folder still gives true.
			Assert.True(FileUtil.DeleteDirectoryAll(d));
			Assert.False(Directory.Exists(d));
			Assert.True(FileUtil.DeleteDirectoryAll(d));
		}

		[Fact]
		public void ReadingLinesFromAStream()
		{
			const string text = "// header\n1 2.5 abc // tail\n\n  7\t8  \nlast\n";
			StreamReader r = Reader(text);
			// The comment-only header is skipped and the trailing comment cut off, keeping the
			// space before it; the blank line that follows comes back as "".
			Assert.Equal("1 2.5 abc ", FileUtil.ReadNextLineDataWithoutComment(r));
			Assert.Equal("", FileUtil.ReadNextLineDataWithoutComment(r));
			r = Reader(text);
			// ReadNextLineData skips the header and the blank line, keeps inline comments and
			// whitespace, and gives null at the end of the stream.
			Assert.Equal("1 2.5 abc // tail", FileUtil.ReadNextLineData(r));
			Assert.Equal("  7\t8  ", FileUtil.ReadNextLineData(r));
			Assert.Equal("last", FileUtil.ReadNextLineData(r));
			Assert.Null(FileUtil.ReadNextLineData(r));
			r = Reader(text);
			Assert.Equal("1 2.5 abc", FileUtil.ReadNextLineWithoutCommentWithTrim(r));
			// The blank line gives null here even though the stream goes on, so a caller cannot
			// tell a blank line from the end by null alone.
			Assert.Null(FileUtil.ReadNextLineWithoutCommentWithTrim(r));
			Assert.Equal("7\t8", FileUtil.ReadNextLineWithoutCommentWithTrim(r));

			r = Reader("5 x\n2.5\nword\n");
			// Each leading reader takes the first token of the next line: "5 x" gives 5. At the
			// end, the default given is returned, or null for strings.
			Assert.Equal(5, FileUtil.ReadNextLeadingInteger(r, -1));
			Assert.Equal(2.5, FileUtil.ReadNextLeadingDouble(r, -1));
			Assert.Equal("word", FileUtil.ReadNextLeadingString(r));
			Assert.Equal(-1, FileUtil.ReadNextLeadingInteger(r, -1));
			Assert.Equal(-2.0, FileUtil.ReadNextLeadingDouble(r, -2));
			Assert.Null(FileUtil.ReadNextLeadingString(r));

			r = Reader("1 2 // c\n3\t4.5\n");
			Assert.Equal(new[] { "1", "2" }, FileUtil.ReadNextLineInStrings(r));
			Assert.Equal(new[] { 3, 4.5 }, FileUtil.ReadNextLineInDoubles(r));
			Assert.Null(FileUtil.ReadNextLineInDoubles(r));
			Assert.Null(FileUtil.ReadNextLineInStrings(r));
			r = Reader("a // b\n// c\nd e // f\n");
			// ReadLineAndSplit keeps "//" and the comment as tokens. The comment-aware split skips
			// the "// c" line altogether.
			Assert.Equal(new[] { "a", "//", "b" }, FileUtil.ReadLineAndSplit(r));
			Assert.Equal(new[] { "d", "e" }, FileUtil.ReadNextLineDataWithoutCommentAndSplit(r));
			Assert.Null(FileUtil.ReadLineAndSplit(r));
			Assert.Null(FileUtil.ReadNextLineDataWithoutCommentAndSplit(r));

			// With 1, the first line "a" is left out; "c d" is split, and the comment line is
			// dropped.
			Assert.Equal(new ArrayList { "b", "c", "d", "e" }, FileUtil.ReadStringsIntoOneArray(Reader("a\nb\nc d\n// x\ne\n"), 1));
			// The lines are joined with nothing between them, so "x\ny" becomes "xy"; the array
			// form keeps the empty middle line.
			Assert.Equal("xy", FileUtil.GetFileContentInString(Reader("x\ny")));
			Assert.Equal(new[] { "x", "", "y" }, FileUtil.GetFileContentInArray(Reader("x\n\ny\n")));
		}

		[Fact]
		public void ReadingFiles()
		{
			string d = Temp.NewFolder();
			string f = Write(d, "data.txt", "// title\n1 2 3 4\n\n5 6 // seven\n8\n");
			ArrayList lines = FileUtil.ReadLinesEachInStrings(f);
			Assert.Equal(new[] { "1", "2", "3", "4" }, lines[0]);
			// The comment line is dropped, but the blank line stays as an empty array.
			Assert.Equal(new string[0], lines[1]);
			Assert.Equal(new[] { "5", "6" }, FileUtil.ReadLinesEachInStrings(f, 2)[0]);
			Assert.Equal(new ArrayList { "1", "2", "3", "4", "5", "6", "8" }, FileUtil.ReadStringsInOneArray(f));
			// Comment and blank lines are dropped, and "5 6 // seven" keeps the space before its
			// comment.
			Assert.Equal(new ArrayList { "1 2 3 4", "5 6 ", "8" }, FileUtil.ReadAllLinesWithoutComments(f));
			Assert.Equal(4, FileUtil.Read(f).Count);
			new FileStream(f, FileMode.Open, FileAccess.Write, FileShare.None).Close();
			ArrayList cut = FileUtil.Read(f, 2);
			// With 2, each line keeps at most two tokens: "1 2 3 4" gives 1 and 2, and only three
			// entries are left.
			Assert.Equal(3, cut.Count);
			Assert.Equal(new[] { "1", "2" }, cut[0]);
			Assert.Equal(new[] { "8" }, cut[2]);
			Assert.Null(FileUtil.Read(d + "/none"));
			Assert.Null(FileUtil.ReadLinesEachInStrings(d + "/none"));
			Assert.Null(FileUtil.ReadAllLinesWithoutComments(d + "/none"));
			// The content list counts all five lines, the comment and blank lines included.
			Assert.Equal(5, FileUtil.GetFileContentList(new StreamReader(f)).Count);
			Assert.True(FileUtil.HasFileContainedContent(f));
			// A file whose first line is blank counts as empty even though a later line has text.
			Assert.False(FileUtil.HasFileContainedContent(Write(d, "blank.txt", "\nx")));
			Assert.False(FileUtil.HasFileContainedContent(d + "/none"));
			Assert.Equal("a\nb", FileUtil.ReadStringToTheEnd(Write(d, "ab.txt", "a\nb")));
			Assert.Null(FileUtil.ReadStringToTheEnd(d + "/none"));

			// Keys are "first-second", values from the fourth column on; shorter lines are left out.
			SortedList table = FileUtil.GetDataFromNodeDofFile(Write(d, "dof.txt", "// node dof\n1 2 x 0.5 1.5\n3 4 x 2\n5 6 x 7 8\n"), 4);
			Assert.Equal(new object[] { "1-2", "5-6" }, new ArrayList(table.Keys).ToArray());
			Assert.Equal(new[] { 7.0, 8.0 }, table["5-6"]);
			SortedList none = new SortedList();
			// A column count that no line of data.txt satisfies gives null and a box with OK.
			var texts = Boxes.Close(() => none = FileUtil.GetDataFromNodeDofFile(f, 5));
			Assert.Null(none);
			Assert.Contains("OK", texts);
			Assert.Null(FileUtil.GetDataFromNodeDofFile(d + "/none", 1));
			Assert.Null(FileUtil.GetDataFromNodeDofFile(Write(d, "comments.txt", "// node dof\n"), 1));
		}

		[Fact]
		public void Writing()
		{
			string d = Temp.NewFolder();
			ArrayList rows = new ArrayList { new[] { "a", null, "b" }, null };
			Assert.True(FileUtil.WriteAlways(d + "/t.txt", rows, new[] { "h1", "", "h2" }, "Title"));
			// Each cell is written followed by a space, and a null or empty cell becomes nothing
			// plus its space, so h1, "", h2 gives "h1  h2 ". A null row gives an empty line.
			Assert.Equal("Title\nh1  h2 \na  b \n\n", File.ReadAllText(d + "/t.txt").Replace("\r", ""));
			Assert.True(FileUtil.Write(d + "/l.txt", new ArrayList { new ArrayList { 1, null, 2.5 } }));
			Assert.Equal("1  2.5 \n", File.ReadAllText(d + "/l.txt").Replace("\r", ""));
			FileUtil.OverWriteToFile(d + "/l.txt", "new");
			Assert.Equal("new", File.ReadAllText(d + "/l.txt").TrimEnd());
			using (StreamWriter w = new StreamWriter(d + "/w.txt"))
			{
				// A null string and an empty list add nothing but perhaps whitespace, which
				// TrimEnd removes.
				FileUtil.Write(w, (string)null);
				FileUtil.Write(w, "line");
				FileUtil.Write(w, new ArrayList());
			}
			Assert.Equal("line", File.ReadAllText(d + "/w.txt").TrimEnd());

			using (BinaryWriter w = new BinaryWriter(File.Create(d + "/b.bin")))
			{
				FileUtil.Write(w, 'x');
				FileUtil.Write(w, new[] { 'a', 'b' });
				FileUtil.Write(w, "");
				FileUtil.Write(w, new[] { "one", "two" });
			}
			using (BinaryReader r = new BinaryReader(File.OpenRead(d + "/b.bin")))
			{
				Assert.Equal('x', FileUtil.ReadChar(r));
				Assert.Equal(new[] { 'a', 'b' }, FileUtil.ReadChars(r));
				// An empty string written to a binary file reads back as null, and a string array
				// reads back as successive single strings.
				Assert.Null(FileUtil.ReadString(r));
				Assert.Equal("one", FileUtil.ReadString(r));
				Assert.Equal("two", FileUtil.ReadString(r));
			}

			WriteBinary bf = new WriteBinary(d + "/d.bin");
			Assert.True(bf.OpenFile());
			FileUtil.WriteDouble(bf, new ArrayList { 1.5, -2.0 });
			bf.CloseFile();
			using (BinaryReader r = new BinaryReader(File.OpenRead(d + "/d.bin")))
				Assert.Equal(new[] { 1.5, -2.0 }, new[] { r.ReadDouble(), r.ReadDouble() });
		}

		[Fact]
		public void ViewingStartsTheConfiguredPrograms()
		{
			string d = Temp.NewFolder();
			// The space in the file name checks that the path reaches the program as one argument;
			// each script writes its first argument to its own name plus ".out".
			string file = Write(d, "my file.txt", "");
			string editor = Write(d, "editor.sh", "#!/bin/sh\necho \"$1\" > \"$0.out\"\n");
			string viewer = Write(d, "viewer.sh", "#!/bin/sh\necho \"$1\" > \"$0.out\"\n");
			Process.Start("chmod", "+x \"" + editor + "\" \"" + viewer + "\"").WaitForExit();
			// The editor and table viewer are chosen by these project properties.
			GS.ProjProp.Put(PropList.EDITOR, editor);
			GS.ProjProp.Put(PropList.TABLE_VIEWER, viewer);

			Assert.True(FileUtil.ViewFileIfExist(file));
			Assert.Equal(file, Output(editor));
			Assert.True(FileUtil.ViewTableFile(file));
			Assert.Equal(file, Output(viewer));

			Assert.False(FileUtil.ViewFileIfExist(d + "/none"));
			Assert.False(FileUtil.ViewTableFileIfExists(d + "/none"));
			bool started = true;
			var texts = Boxes.Close(() => started = FileUtil.ViewFile(d + "/none"));
			Assert.False(started);
			Assert.Contains("File Name Error!", texts);
			// The failing ViewFile did not start the editor, since no output file appeared.
			Assert.False(File.Exists(editor + ".out"));
		}

		static string Output(string program)
		{
			Assert.True(FileUtil.WaitUntilFileAppear(program + ".out", 10));
			// The short pause lets the script finish writing, and the file is deleted so the next
			// check sees fresh output.
			Thread.Sleep(200);
			string text = File.ReadAllText(program + ".out").Trim();
			File.Delete(program + ".out");
			return text;
		}

		[Fact]
		public void Time()
		{
			string d = Temp.NewFolder();
			string f = Write(d, "f", "");
			// A file written just now is not later than now; moving its time five minutes ahead
			// makes it so, and a missing file gives false.
			Assert.False(FileUtil.IsFileLaterThanNow(f));
			File.SetLastWriteTime(f, DateTime.Now.AddMinutes(5));
			Assert.True(FileUtil.IsFileLaterThanNow(f));
			Assert.False(FileUtil.IsFileLaterThanNow(d + "/none"));

			string late = d + "/late";
			// Made, then deleted, within the last second of the wait.
			new Thread(() => { Thread.Sleep(300); File.WriteAllText(late, ""); }).Start();
			Assert.True(FileUtil.WaitUntilFileAppear(late, 1));
			new Thread(() => { Thread.Sleep(300); File.Delete(late); }).Start();
			Assert.True(FileUtil.WaitUntilFileDisappear(late, 1));
			// Nothing creates the file again, so waiting for it to appear ends in false.
			Assert.False(FileUtil.WaitUntilFileAppear(late, 1));
			// Only the first character of the time is compared, so a change of minute between the
			// two calls does not fail the test.
			Assert.StartsWith("Time:" + DateTime.Now.ToShortTimeString().Substring(0, 1), FileUtil.GetCurrentTime());
		}
	}
}
