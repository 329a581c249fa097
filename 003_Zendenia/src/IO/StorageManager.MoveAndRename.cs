/*
 * Moves and renames files and folders by delegating each move to Storage; the overloads without a
 * token pass CancellationToken.None. A rename is a move to the path made by replacing every
 * occurrence of the old name with the new one. That replacement covers the whole path, parent
 * segments included. A recursive folder rename then walks the moved tree depth-first and renames
 * each child folder whose own name contains the old name.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Zendenia.Data;

namespace Zendenia.IO
{
	public partial class StorageManager
	{
		#region Methods

		public virtual async Task<bool> MoveFileAsync(string sourceFileName, string destinationFileName, bool deleteExistingFile)
		{
			return await this.MoveFileAsync(sourceFileName, destinationFileName, deleteExistingFile, CancellationToken.None).ConfigureAwait(false);
		}
		public async Task<bool> MoveFileAsync(string sourceFileName, string destinationFileName, bool deleteExistingFile, CancellationToken cancellationToken)
		{
			return await this.Storage.MoveFileAsync(sourceFileName, destinationFileName, deleteExistingFile, cancellationToken).ConfigureAwait(false);
		}
		public virtual async Task<bool> MoveFolderAsync(string sourceFolderName, string destinationFolderName, bool deleteExistingFolder)
		{
			return await this.MoveFolderAsync(sourceFolderName, destinationFolderName, deleteExistingFolder, CancellationToken.None).ConfigureAwait(false);
		}
		public async Task<bool> MoveFolderAsync(string sourceFolderName, string destinationFolderName, bool deleteExistingFolder, CancellationToken cancellationToken)
		{
			return await this.Storage.MoveFolderAsync(sourceFolderName, destinationFolderName, deleteExistingFolder, cancellationToken).ConfigureAwait(false);
		}
		public virtual async Task RenameFileAsync(string sourceFileName, string oldName, string newName)
		{
			await this.RenameFileAsync(sourceFileName, oldName, newName, CancellationToken.None).ConfigureAwait(false);
		}
		public async Task RenameFileAsync(string sourceFileName, string oldName, string newName, CancellationToken cancellationToken)
		{
			// Replace is ordinal, case-sensitive and hits every match, e.g. "C:\data\data.txt"
			// with "data"→"info" gives "C:\info\info.txt".
			var xDestinationFileName = sourceFileName.Replace(oldName, newName);
			// The comparison ignores case, so a rename that only changes letter case, such as
			// "report"→"REPORT", counts as no change and nothing is moved.
			if (xDestinationFileName.Equals(sourceFileName, StringComparison.OrdinalIgnoreCase))
				return;
			// Passing false means an existing destination file is not deleted first.
			await this.MoveFileAsync(sourceFileName, xDestinationFileName, false, cancellationToken).ConfigureAwait(false);
		}
		public virtual async Task RenameFolderAsync(string sourceFolderName, string oldName, string newName, bool recursive)
		{
			await this.RenameFolderAsync(sourceFolderName, oldName, newName, recursive, CancellationToken.None).ConfigureAwait(false);
		}
		public async Task RenameFolderAsync(string sourceFolderName, string oldName, string newName, bool recursive, CancellationToken cancellationToken)
		{
			var xDestinationFolderName = sourceFolderName.Replace(oldName, newName);
			if (xDestinationFolderName.Equals(sourceFolderName, StringComparison.OrdinalIgnoreCase))
				return;
			// This calls the virtual overload without a token, so a subclass override of it takes
			// effect here.
			await this.MoveFolderAsync(sourceFolderName, xDestinationFolderName, false).ConfigureAwait(false);

			// Children are listed only after the move, so the walk starts from the new folder
			// path.
			if (recursive)
				await this.RenameChildFoldersAsync(xDestinationFolderName, oldName, newName, cancellationToken).ConfigureAwait(false);
		}
		private async Task RenameChildFoldersAsync(string parentFolderName, string oldName, string newName, CancellationToken cancellationToken)
		{
			// Subfolders are listed under the new name because the move has already taken place.
			// Only the direct children are listed; each recursive call handles its own level.
			var xSourceFolderNames = await this.GetFolderNamesAsync(parentFolderName, null, SearchOption.TopDirectoryOnly, cancellationToken).ConfigureAwait(false);
			foreach (var xSourceFolderName in xSourceFolderNames)
			{
				// A cancellation stops the walk with an OperationCanceledException; folders
				// already moved stay at their new names.
				cancellationToken.ThrowIfCancellationRequested();
				// The parent has already been renamed, so only the child's own name is replaced. A
				// child whose name does not change is left as it is, with its subfolders.
				var xName = this.GetFileSystemEntryName(xSourceFolderName);
				if (xName.Replace(oldName, newName).Equals(xName, StringComparison.OrdinalIgnoreCase))
					continue;
				// The new name is joined to the already renamed parent, e.g. parent "C:\new" and
				// child "old_x" with "old"→"new" give "C:\new\new_x".
				var xDestinationFolderName = this.Combine(parentFolderName, xName.Replace(oldName, newName));
				await this.MoveFolderAsync(xSourceFolderName, xDestinationFolderName, false).ConfigureAwait(false);
				// The child's own subfolders are handled before moving on to its next sibling.
				await this.RenameChildFoldersAsync(xDestinationFolderName, oldName, newName, cancellationToken).ConfigureAwait(false);
			}
		}
		#endregion
	}
}
