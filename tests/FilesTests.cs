/*
 * Drives the client's file services against a DirectorServer process that each test instance
 * starts and then kills. Test files hold seeded random bytes and live in a temporary folder of
 * their own. They are zipped flat, put through the Domain's file transfer, and then an Update or
 * Delete job runs on one track. The track's folder content or tree is read back to check the
 * result, and downloads fetch a zip the track builds remotely. Dialog tests run on the shared
 * forms thread and call private handlers by reflection, and a timer closes the confirmation box so
 * Cancel is declined.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SelvaVex.Connection;
using SelvaVex.Director;
using SelvaVex.Director.Client.FileServices;
using SelvaVex.Director.Client.Model;
using Xunit;
using FileMode = SelvaVex.Director.Client.FileServices.FileMode;

namespace SelvaVex.Director.Client.Tests
{
	/// <summary>
	/// The file services jobs through the calls the upload, download and progress dialogs make,
	/// against the server stand-in; then the file list's marking rules.
	/// </summary>
	public class FilesTests : IDisposable
	{
		/// <summary>
		/// Reaches the private instance fields and methods that the tests call by reflection.
		/// </summary>
		private const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;
		private readonly ServerProcess _server = new ServerProcess();
		private readonly Domain _domain = Domain.Instance;
		/// <summary>
		/// A fresh folder for each test instance under the temp path; Dispose deletes it with
		/// everything in it.
		/// </summary>
		private readonly string _local = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "FilesTests", Guid.NewGuid().ToString("N"))).FullName;
		/// <summary>
		/// The track that every test here uploads to or deletes from; it must be in the server's
		/// pulse data.
		/// </summary>
		private readonly Model.Track _track;

		public FilesTests()
		{
			// Clears every handler on the shared Domain's Pulse event, so handlers left by earlier
			// tests never run on this test's beat.
			typeof(Domain).GetField("Pulse", Hidden).SetValue(_domain, null);
			_domain.Connect(new AnonymousConnection { MasterServer = _server.MasterServer });
			// One beat with the server's own pulse data fills Tracks before the constructor
			// returns; without it the lookup below finds no track.
			DomainDriver.Beat(_domain);
			_track = _domain.Tracks[new Guid("a3828876-e0fb-4b44-a87f-a5c719b58d33")];
		}

		public void Dispose()
		{
			// Disconnects the shared Domain before the server is killed, so nothing keeps calling
			// the dead port.
			_domain.Connect(null);
			_server.Dispose();
			Directory.Delete(_local, true);
		}

		[Fact]
		public void UpdateJobWritesTheUploadedFilesAndDeletesTheListedOnes()
		{
			// Upload a.txt (10 bytes) and b.csv (2000); the second upload deletes a.txt and
			// replaces b.csv with 3000 bytes, so one File element of size 3000 is left.
			_Upload(MigTrackFolder.Valueset, "", _File("a.txt", 10), _File("b.csv", 2000));
			_Upload(MigTrackFolder.Valueset, "", new[] { "a.txt" }, _File("b.csv", 3000));

			var files = _track.GetFolderContent(MigTrackFolder.Valueset).Elements("File");
			Assert.Equal("b.csv", files.Single().Value);
			Assert.Equal("3000", files.Single().Attribute("size").Value);
		}

		[Fact]
		public void DeleteJobRemovesTheMarkedFolders()
		{
			// "Run 1\Part" makes two nested folders and "Run 2" a third, which gives the 3
			// descendants checked below.
			_Upload(MigTrackFolder.Unloaded, @"Run 1\Part", _File("x.txt", 5));
			_Upload(MigTrackFolder.Unloaded, "Run 2", _File("y.txt", 5));
			Assert.Equal(3, _track.GetFolderTree(MigTrackFolder.Unloaded).Descendants().Count());

			// The list names both the parent and its child; only the untouched "Run 2" may stay at
			// the top level.
			_track.JobSubmit(new JobParameters.FileServices { Action = "Delete", Folder = MigTrackFolder.Unloaded, DeleteList = new List<string> { "Run 1", @"Run 1\Part" } }, "Delete", false);

			Assert.Equal(new[] { "Run 2" }, _track.GetFolderTree(MigTrackFolder.Unloaded).Elements().Select(f => f.Attribute("name").Value));
		}

		/// <summary>Files over one 2 MiB block each way; the server's zip is erased once fetched.</summary>
		[Fact]
		public void DownloadBringsBackTheBytesOfChosenFilesAndOfAWholeFolder()
		{
			// 5 MiB + 7 bytes spans two full 2 MiB blocks and one partial block.
			var big = _File("big.bin", 5 * 1024 * 1024 + 7);
			_Upload(MigTrackFolder.ExportSourceRoot, "ALIAS", big, _File("small.txt", 3));
			var transfer = _domain.GetFileTransfer();

			// The track zips only big.bin on its side and returns the remote name; a positive size
			// proves the zip exists there.
			var remoteZip = _track.ZipFiles(MigTrackFolder.ExportSourceRoot, "ALIAS", new[] { "big.bin" });
			Assert.True(transfer.GetRemoteSize(remoteZip) > 0);
			var localZip = Path.Combine(_local, "files.zip");
			transfer.GetAsync(localZip, remoteZip, true).Wait();
			ZipFile.ExtractToDirectory(localZip, Path.Combine(_local, "out"));
			Assert.Equal(File.ReadAllBytes(big), File.ReadAllBytes(Path.Combine(_local, "out", "big.bin")));
			// Once the zip has been fetched, the size lookup on the remote name has to fail.
			Assert.ThrowsAny<Exception>(() => transfer.GetRemoteSize(remoteZip));

			var folderZip = Path.Combine(_local, "folder.zip");
			// An empty name list zips the whole ALIAS folder, so both uploaded files come back as
			// entries.
			transfer.GetAsync(folderZip, _track.ZipFiles(MigTrackFolder.ExportSourceRoot, "ALIAS", new string[0]), true).Wait();
			using (var zip = ZipFile.OpenRead(folderZip))
				Assert.Equal(new[] { "big.bin", "small.txt" }, zip.Entries.Select(e => e.FullName).OrderBy(n => n));
		}

		/// <summary>
		/// Pasting adds new names and marks matching ones (any case) Update; DEL marks a remote file
		/// Delete, drops an added file, and takes a replacing or deleted file back to Leave.
		/// </summary>
		[Fact]
		public void PasteAndDeleteMarkTheFiles()
		{
			// A.TXT differs from a.txt only in case, so it marks a.txt Update instead of adding a
			// row; new.txt is added.
			var paste = new[] { _File("A.TXT", 1), _File("new.txt", 1) };
			ConnectionFormsThread.Invoke(() =>
			{
				using (var form = new Form())
				{
					var control = new PastingFileControl { Dock = DockStyle.Fill };
					form.Controls.Add(control);
					form.Show();
					// Three remote files with no changes yet, so the control must not report
					// itself dirty.
					control.Initialize(new[] { "a.txt", "b.txt", "c.txt" }.Select(n => new RemoteFile { RemoteFileName = n, RemoteKB = 1, RemoteDate = DateTime.Today }));
					Assert.False(control.IsDirty);
					control.Paste(paste);
					// The grid is the control's first child control.
					var grid = (DgvRemoteFile)control.Controls[0];
					// Selects the rows whose first cell is one of the names, then runs
					// DataGridView's private key processing with Delete, as a key press would.
					Action<string[]> del = names =>
					{
						grid.ClearSelection();
						foreach (var row in grid.Rows.Cast<DataGridViewRow>().Where(r => names.Contains((string)r.Cells[0].Value)))
							row.Selected = true;
						typeof(DataGridView).GetMethod("ProcessDataGridViewKey", Hidden).Invoke(grid, new object[] { new KeyEventArgs(Keys.Delete) });
					};
					// b.txt is a remote file with no change, so it becomes Delete.
					del(new[] { "b.txt" });
					// new.txt was added by the paste, so it is dropped; c.txt becomes Delete,
					// which leaves 3 rows.
					del(new[] { "new.txt", "c.txt" });
					Assert.Equal(3, grid.Rows.Count);
					var modes = control.Files.ToDictionary(f => f.RemoteFileName, f => f.Mode);
					Assert.Equal(new Dictionary<string, FileMode> { { "a.txt", FileMode.Update }, { "b.txt", FileMode.Delete }, { "c.txt", FileMode.Delete } }, modes);
					// The Update row keeps the pasted file's local path.
					Assert.Equal(paste[0], control.Files.First().LocalFileName);

					// a.txt was replacing and b.txt was deleted, so both go back to Leave and no
					// row is removed.
					del(new[] { "a.txt", "b.txt" });
					Assert.Equal(3, grid.Rows.Count);
					Assert.Equal(new[] { FileMode.Leave, FileMode.Leave }, control.Files.Take(2).Select(f => f.Mode).ToArray());
				}
			});
		}

		/// <summary>A declined Cancel leaves the running upload and its dialog open.</summary>
		[Fact]
		public void DecliningCancelKeepsTheUploadDialogOpen()
		{
			// 8 MiB keeps the upload running while Cancel is pressed.
			var file = new FileInfo(_File("big.bin", 8 * 1024 * 1024));
			FileUploadDialog dialog = null;
			ConnectionFormsThread.Invoke(() => dialog = new FileUploadDialog(_track, MigTrackFolder.Valueset));
			// Adds the file through the file control's private _AddFiles, as the dialog's own add
			// would. A result of None means Cancel did not close the dialog.
			Assert.Equal(DialogResult.None, _DeclineCancel(dialog, () => typeof(FileControl).GetMethod("_AddFiles", Hidden).Invoke(TrackTests._Field(dialog, "_fileControl"), new object[] { new[] { file } })));
			// The upload went on to its end despite the declined Cancel.
			Assert.Equal("big.bin", _track.GetFolderContent(MigTrackFolder.Valueset).Elements("File").Single().Value);
		}

		/// <summary>A declined Cancel leaves the folder dialog open while its delete job runs.</summary>
		[Fact]
		public void DecliningCancelKeepsTheFolderDialogOpen()
		{
			// Gives the folder tree one top-level folder to mark.
			_Upload(MigTrackFolder.Unloaded, "Run 1", _File("x.txt", 5));
			FileDownloadDialog dialog = null;
			ConnectionFormsThread.Invoke(() => dialog = new FileDownloadDialog(_track, MigTrackFolder.Unloaded));
			Assert.Equal(DialogResult.None, _DeclineCancel(dialog, () =>
			{
				var tree = (TreeView)TrackTests._Field(dialog, "_tvFolder");
				// Selects the only top-level folder and sends Delete to the dialog's key handler,
				// which marks it for deletion.
				tree.SelectedNode = tree.Nodes[0];
				typeof(FileDownloadDialog).GetMethod("_TvFolderOnKeyDown", Hidden).Invoke(dialog, new object[] { tree, new KeyEventArgs(Keys.Delete) });
			}));
			// The delete job finished even though Cancel was pressed.
			Assert.Empty(_track.GetFolderTree(MigTrackFolder.Unloaded).Elements());
		}

		/// <summary>
		/// Shows the dialog, starts its job with Update, then presses Cancel and declines; gives the
		/// dialog's result right after, and closes it once the job has ended.
		/// </summary>
		private static DialogResult _DeclineCancel(Form dialog, Action mark)
		{
			// Starts as Abort, so if Shown never runs the caller's check for None fails.
			var result = DialogResult.Abort;
			ConnectionFormsThread.Invoke(() =>
			{
				// Every 50 ms closes any open form titled like the program's message box, so the
				// Cancel confirmation is declined.
				var decline = new Timer { Interval = 50, Enabled = true };
				decline.Tick += (sender, e) =>
				{
					foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.Text == "SelvaVex Director").ToArray())
						box.Close();
				};
				// Runs inside Shown so the modal loop is already running; Cancel then shows its
				// confirmation box modally, and the timer closes it before DialogResult is read.
				dialog.Shown += (sender, e) =>
				{
					mark();
					((Button)TrackTests._Field(dialog, "_btUpload")).PerformClick();
					((Button)TrackTests._Field(dialog, "_btCancel")).PerformClick();
					result = dialog.DialogResult;
					// Pumps messages until the dialog's _running flag is false, so the job has
					// ended before the dialog closes.
					while ((bool)TrackTests._Field(dialog, "_running"))
						Application.DoEvents();
					dialog.Close();
				};
				using (dialog)
					dialog.ShowDialog();
				// Pumps messages for one more second so late ticks and posted messages are handled
				// before the timer is disposed.
				for (var until = DateTime.Now.AddSeconds(1); DateTime.Now < until;)
					Application.DoEvents();
				decline.Dispose();
			});
			return result;
		}

		private string _File(string name, int size)
		{
			var path = Path.Combine(_local, name);
			var bytes = new byte[size];
			// Seeded with the size, so two files of equal size get the same bytes, and the same
			// name overwrites the earlier file.
			new Random(size).NextBytes(bytes);
			File.WriteAllBytes(path, bytes);
			return path;
		}

		private void _Upload(MigTrackFolder folder, string subFolder, params string[] files)
		{
			// An upload with nothing to delete.
			_Upload(folder, subFolder, new string[0], files);
		}

		/// <summary>As the upload dialog does: a flat zip of the files, put, then the Update job.</summary>
		private void _Upload(MigTrackFolder folder, string subFolder, string[] delete, params string[] files)
		{
			var zipFile = Path.Combine(_local, Guid.NewGuid().ToString("N") + ".zip");
			// Entries take only the file name, so every file sits at the root of the zip.
			using (var zip = new ZipArchive(File.OpenWrite(zipFile), ZipArchiveMode.Create))
				foreach (var file in files)
					zip.CreateEntryFromFile(file, Path.GetFileName(file));
			// Blocks until the put completes and yields the remote name that the job reads.
			var remote = _domain.GetFileTransfer().PutAsync(zipFile).Result;
			_track.JobSubmit(new JobParameters.FileServices { Action = "Update", Folder = folder, SubFolder = subFolder, ZipFile = remote, DeleteList = delete.ToList() }, "Update", false);
		}

		/// <summary>Ctrl+V with the files on the clipboard, as the user pastes them.</summary>
		private class PastingFileControl : FileControl
		{
			public void Paste(string[] files)
			{
				// Passing true keeps the data on the clipboard after this call; the call needs the
				// forms thread that the test runs on.
				Clipboard.SetDataObject(new DataObject(DataFormats.FileDrop, files), true);
				var msg = new System.Windows.Forms.Message();
				// Sends Ctrl+V with an empty message straight into the control's command key
				// handling.
				ProcessCmdKey(ref msg, Keys.Control | Keys.V);
			}
		}
	}
}
