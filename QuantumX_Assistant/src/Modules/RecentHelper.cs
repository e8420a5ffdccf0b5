/*
 * Keeps two DotNetBar item panels, one of recent files and one of recent places (folders), ordered
 * so pinned entries come before a single non-entry separator item and unpinned entries come after
 * it. Entries are placed by GetInsertingIndex, and are moved again whenever their pinned state
 * changes. After every insert or removal, SetSeparatorVisibility shows or hides the separator. The
 * list is loaded from and saved to a semicolon-joined string through caller-supplied delegates,
 * with a leading '#' marking a pinned item. Clicks on entries are forwarded to the caller's
 * callbacks.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using SELDAVIK.Framework;

namespace SELDAVIK.Modules
{
	public class RecentHelper
	{
		/// <summary>
		/// Panel whose Items hold file PinnedEntry objects plus one non-PinnedEntry separator;
		/// GetSeparatorIndex finds that separator by its type, not by name.
		/// </summary>
		ItemPanel m_FilesItemPanel;
		ItemPanel m_PlacesItemPanel;
        /// <summary>
        /// These four delegates default to no-ops, so they can be invoked without null checks; the
        /// getter's default yields null, which makes loading a no-op.
        /// </summary>
        Action<PinnedEntry> m_RecentFileClick = (PinnedEntry rf) => { };
        Action<PinnedEntry> m_RecentPlaceClick = (PinnedEntry rp) => { };
        Func<string> m_GetRecentFilesInSettings = () => { return null; };
        Action<string> m_SetRecentFilesInSettings = (string s) => { };

		public RecentHelper(ItemPanel filesItemPanel, ItemPanel placesItemPanel,
			Action<PinnedEntry> recentFileClick, Action<PinnedEntry> recentPlaceClick,
            Func<string> getRecentFilesInSettings, Action<string> setRecentFilesInSettings)
		{
			m_FilesItemPanel = filesItemPanel;
			m_PlacesItemPanel = placesItemPanel;
			// Sets the separator for whatever the panels already contain before any entry is
			// added.
			SetSeparatorVisibility(m_FilesItemPanel.Items);
			SetSeparatorVisibility(m_PlacesItemPanel.Items);
			// A null argument keeps the no-op default instead of replacing it.
			if (recentFileClick != null)
				m_RecentFileClick = recentFileClick;
			if (recentPlaceClick != null)
				m_RecentPlaceClick = recentPlaceClick;
			if (getRecentFilesInSettings != null)
				m_GetRecentFilesInSettings = getRecentFilesInSettings;
			if (setRecentFilesInSettings != null)
				m_SetRecentFilesInSettings = setRecentFilesInSettings;
		}

		/// <summary>
		/// Pin toggles re-sort the entry into the other group, then repaint the panel.
		/// </summary>
		void recentItem_PinnedStateChanged(object sender, EventArgs e)
		{
			MoveEntryAfterPinnedStateChanged(m_FilesItemPanel.Items, sender as PinnedEntry);
			m_FilesItemPanel.Refresh();
		}

		void recentPlace_PinnedStateChanged(object sender, EventArgs e)
		{
			MoveEntryAfterPinnedStateChanged(m_PlacesItemPanel.Items, sender as PinnedEntry);
			m_PlacesItemPanel.Refresh();
		}

		void recentFile_Click(object sender, EventArgs e)
		{
			var item = sender as PinnedEntry;
			if (item == null)
			{
				// The sender is not a PinnedEntry here, so the caller's callback is not invoked.
				CUtil.WriteLog(CUtil.eTraceType.ERROR, 0, "recentFile_Click() - PinnedEntry expected but got '{0}'.", sender.GetType().Name);
				return;
			}
			m_RecentFileClick(item);
		}

		void recentPlace_Click(object sender, EventArgs e)
		{
			var item = sender as PinnedEntry;
			if (item == null)
			{
				CUtil.WriteLog(CUtil.eTraceType.ERROR, 0, "recentPlace_Click() - PinnedEntry expected but got '{0}'.", sender.GetType().Name);
				return;
			}
			m_RecentPlaceClick(item);
		}

		/// <summary>
		/// Shows the separator only when there are more than two items, the first and last are
		/// PinnedEntries, and their pinned states differ. For example, [pinned A, separator,
		/// unpinned B] has count 3 and mixed states, so it is visible; [separator, A] stays hidden.
		/// </summary>
		static void SetSeparatorVisibility(SubItemsCollection items)
		{
			int count = items.Count;
			bool visible = false;
			var firstItem = count > 0 ? items[0] as PinnedEntry : null;
			var lastItem = count > 0 ? items[count - 1] as PinnedEntry : null;
			if (count > 2 && firstItem != null && lastItem != null)
			{
				visible = firstItem.IsPinned != lastItem.IsPinned;
			}

			// GetSeparatorIndex returns Count when there is no separator, so this guard avoids
			// indexing past the end.
			var sep = GetSeparatorIndex(items);
			if (sep < count)
				items[sep].Visible = visible;
		}

		/// <summary>
		/// A pinned entry defaults to the separator's index and an unpinned one to the end of the
		/// list. The scan then takes the first entry in the same group for which PinnedEntry's
		/// &lt;= operator holds against the new entry. For example, with [P1, sep, U1, U2], an
		/// unpinned entry that is &lt;= U2 but not &lt;= U1 gets index 3.
		/// </summary>
		static int GetInsertingIndex(SubItemsCollection items, PinnedEntry entry)
		{
			bool isPinned = entry.IsPinned;
			int numberOfItems = items.Count;
			int insertIndex = isPinned ? GetSeparatorIndex(items) : numberOfItems;
			for (int i = 0; i < numberOfItems; i++)
			{
				var item = items[i] as PinnedEntry;
				if (item == null) continue;
				if (item.IsPinned == isPinned && entry <= item)
				{
					insertIndex = i;
					break;
				}
			}
			return insertIndex;
		}

		/// <summary>
		/// Index of the first item that is not a PinnedEntry, or Count if every item is one.
		/// </summary>
		static int GetSeparatorIndex(SubItemsCollection items)
		{
			int count = items.Count;
			int index = count;
			for (int i = 0; i < count; i++)
			{
				if (!(items[i] is PinnedEntry))
				{
					index = i;
					break;
				}
			}
			return index;
		}

		static PinnedEntry FindEntry(SubItemsCollection items, string entryText)
		{
			foreach (var item in items)
			{
				PinnedEntry entry = item as PinnedEntry;
				if (entry == null) continue;
				// Matching uses PinnedEntry's == operator against a string; the add methods pass a
				// full path here.
				if (entry == entryText) return entry;
			}
			return null;
		}

		static void InsertEntry(SubItemsCollection items, PinnedEntry entry)
		{
			int insertIndex = GetInsertingIndex(items, entry);
			items.Add(entry, insertIndex);
			SetSeparatorVisibility(items);
		}

		/// <summary>
		/// Removing before re-inserting keeps GetInsertingIndex from matching the entry against
		/// itself.
		/// </summary>
		static void MoveEntryAfterPinnedStateChanged(SubItemsCollection items, PinnedEntry entry)
		{
			if (entry == null) return;

			items.Remove(entry);
			InsertEntry(items, entry);
		}

		PinnedEntry AddRecentFile(string filePath, bool isPinned)
		{
			// Existence is checked before the path is made absolute, so a relative path is
			// resolved against the current directory for both steps.
			if (!File.Exists(filePath))
			{
				CUtil.WriteLog(CUtil.eTraceType.ERROR, 0, "AddRecentFile() - File '{0}' not found.", filePath);
				return null;
			}

			if (!Path.IsPathRooted(filePath))
				filePath = Path.GetFullPath(filePath);

			var fileName = Path.GetFileName(filePath);
			var directory = Path.GetDirectoryName(filePath);

			var items = m_FilesItemPanel.Items;
			PinnedEntry entry = FindEntry(items, filePath);
			// A path already listed returns null rather than the existing entry, so callers of
			// AddRecentItem get null for duplicates.
			if (entry != null) return null;

			entry = new PinnedEntry();
			// The name suffix is the item count at the time of creation, separator included.
			entry.Name = "FileEntry" + items.Count;

			entry.Image = SELDAVIKFileInfo.GetImage(filePath);
			entry.IsPinned = isPinned;
			entry.Text = fileName;
			entry.Text2 = directory;
			entry.Click += recentFile_Click;
			entry.PinnedStateChanged += recentItem_PinnedStateChanged;
			InsertEntry(items, entry);
			return entry;
		}

		void RemoveRecentFile(PinnedEntry entry)
		{
			if (entry == null) return;

			var items = m_FilesItemPanel.Items;
			items.Remove(entry);
			entry.Dispose();
			SetSeparatorVisibility(items);
			m_FilesItemPanel.Refresh();
		}

		/// <summary>
		/// Accepts either a folder or a file path; for a file, the parent directory is used, so
		/// "C:\a\b.txt" becomes the place "C:\a".
		/// </summary>
		void AddRecentPlace(string filePath, bool isPinned)
		{
			if (!Directory.Exists(filePath))
				filePath = Path.GetDirectoryName(filePath);
			if (!Directory.Exists(filePath))
			{
				CUtil.WriteLog(CUtil.eTraceType.ERROR, 0, "AddRecentPlace() - Place '{0}' not found.", filePath);
				return;
			}

			if (!Path.IsPathRooted(filePath))
				filePath = Path.GetFullPath(filePath);

			// The trailing backslash makes every stored place end with "\", which is also the form
			// FindEntry compares against.
			if (!filePath.EndsWith("\\")) filePath += "\\";   // it's a directory

			var text = filePath;
			var items = m_PlacesItemPanel.Items;
			PinnedEntry entry = FindEntry(items, filePath);
			if (entry != null) return;

			entry = new PinnedEntry();
			entry.Name = "PlaceEntry" + items.Count;

			entry.Image = SELDAVIKFileInfo.GetImage(filePath);
			entry.IsPinned = isPinned;
			entry.Text = text;
			entry.Click += recentPlace_Click;
			entry.PinnedStateChanged += recentPlace_PinnedStateChanged;
			InsertEntry(items, entry);
		}

		void RemoveRecentPlace(PinnedEntry entry)
		{
			if (entry == null) return;

			var items = m_PlacesItemPanel.Items;
			items.Remove(entry);
			entry.Dispose();
			SetSeparatorVisibility(items);
			m_PlacesItemPanel.Refresh();
		}

		/// <summary>
		/// Each ';'-separated token may start with '#' for pinned. A token without an extension is
		/// treated only as a place, and only if that directory exists. A token with an extension is
		/// added as a file if it exists, and its folder is also added as a place unless the whole
		/// string ends with "\".
		/// </summary>
		public void LoadRecentItemsListFromSettings()
		{
			string recentList = m_GetRecentFilesInSettings();
			if (!string.IsNullOrEmpty(recentList))
			{
				// Computed once for the whole string, not per token: it is true only when the last
				// token is a directory path.
				bool isPath = recentList.EndsWith("\\");
				string[] paths = recentList.Split(';');
				foreach (string path in paths)
				{
					string filePath = path;
					bool pinned = filePath.StartsWith("#");

					if (pinned) filePath = filePath.Remove(0, 1);
					// A folder whose name contains a dot counts as having an extension and falls
					// through to the file branch.
					if (!Path.HasExtension(filePath))
					{
						if (Directory.Exists(filePath)) AddRecentPlace(filePath, pinned);
						continue;
					}

					if (File.Exists(filePath))
					{
						AddRecentFile(filePath, pinned);
						if (!isPath) AddRecentPlace(filePath, pinned);
					}
				}
			}
		}

		/// <summary>
		/// Writes files first, then places, each as the PinnedEntry's string conversion with a '#'
		/// prefix when pinned. The setter is called only when the joined text differs from the
		/// current setting.
		/// </summary>
		public void SaveRecentItemsList()
		{
			var list = new List<string>(m_FilesItemPanel.Items.Count + m_PlacesItemPanel.Items.Count);
			foreach (BaseItem fileItem in m_FilesItemPanel.Items)
			{
				var entry = fileItem as PinnedEntry;
				if (entry == null) continue;
				if (entry.IsPinned)
					list.Add("#" + (string)entry);
				else
					list.Add((string)entry);
			}
			foreach (BaseItem placeItem in m_PlacesItemPanel.Items)
			{
				var item = placeItem as PinnedEntry;
				if (item == null) continue;
				if (item.IsPinned)
					list.Add("#" + (string)item);
				else
					list.Add((string)item);
			}
			var recentFileList = string.Join(";", list.ToArray());
			if (m_GetRecentFilesInSettings() != recentFileList)
				m_SetRecentFilesInSettings(recentFileList);
		}

		public PinnedEntry AddRecentItem(string fileName)
		{
			var entry = AddRecentFile(fileName, false);
			AddRecentPlace(fileName, false);
			return entry;
		}

		public void RemoveRecentItem(PinnedEntry entry)
		{
			if (entry == null) return;

			// The owning panel decides which removal path disposes the entry and refreshes.
			if (entry.ContainerControl.Equals(m_FilesItemPanel))
			{
				RemoveRecentFile(entry);
			}
			else if (entry.ContainerControl.Equals(m_PlacesItemPanel))
			{
				RemoveRecentPlace(entry);
			}
		}

		public void RemoveAllRecentItems(bool isFileItems)
		{
			var panel = isFileItems ? m_FilesItemPanel : m_PlacesItemPanel;
			var items = panel.Items;
			// Walks backwards so that RemoveAt does not shift items not yet visited; the separator
			// is skipped and so kept.
			for (int i = items.Count - 1; i >= 0; i--)
			{
				var entry = items[i] as PinnedEntry;
				if (entry == null) continue;
				items.RemoveAt(i);
				entry.Dispose();
			}
			SetSeparatorVisibility(items);
			panel.Refresh();
		}

		/// <summary>
		/// Hit-tests the files panel first and the places panel only if no item was hit there. Each
		/// flag is set when the cursor is over an item or inside that panel's client bounds, so a
		/// right-click on empty panel space still identifies the panel.
		/// </summary>
		public PinnedEntry GetRightClickedItem(out bool isRecentFileListPopup, out bool isRecentPlaceListPopup)
		{
			var cursorPos = Cursor.Position;
			isRecentFileListPopup = false;
			isRecentPlaceListPopup = false;
			
			var pnt = m_FilesItemPanel.PointToClient(cursorPos);
			var baseItem = m_FilesItemPanel.HitTest(pnt.X, pnt.Y);
			isRecentFileListPopup = (baseItem != null || (pnt.X >= 0 && pnt.X < m_FilesItemPanel.Width && pnt.Y >= 0 && pnt.Y < m_FilesItemPanel.Height));
			
			if (baseItem == null)
			{
				pnt = m_PlacesItemPanel.PointToClient(cursorPos);
				baseItem = m_PlacesItemPanel.HitTest(pnt.X, pnt.Y);
				isRecentPlaceListPopup = (baseItem != null || (pnt.X >= 0 && pnt.X < m_PlacesItemPanel.Width && pnt.Y >= 0 && pnt.Y < m_PlacesItemPanel.Height));
			}

			if (baseItem == null) return null;

			// The hit item is a sub-item, so its Parent is the PinnedEntry that gets returned.
			return baseItem.Parent as PinnedEntry;
		}

		/// <summary>
		/// Reads the item at index 1 and rebuilds the full path from Text2 (directory) and Text
		/// (file name); returns null if there are fewer than two items or that item is not an
		/// entry.
		/// </summary>
		public string GetRecentFile()
		{
			if (m_FilesItemPanel.Items.Count > 1)
			{
				var entry = m_FilesItemPanel.Items[1] as PinnedEntry;
				if (entry != null)
					return Path.Combine(entry.Text2, entry.Text);
			}

			return null;
		}

        public string GetRecentPlace()
		{
			if (m_PlacesItemPanel.Items.Count > 1)
			{
				var entry = m_PlacesItemPanel.Items[1] as PinnedEntry;
				if (entry != null)
					return entry.Text;
			}

			return null;
		}

		/// <summary>
		/// The entry is taken from the Tag of the clicked item's parent, and the Tag is cleared
		/// before use so that a stored entry is acted on at most once.
		/// </summary>
		public void DoRecentItemClick(BaseItem baseItem)
		{
			var superParent = baseItem.Parent;
			var item = superParent.Tag as PinnedEntry;
			superParent.Tag = null;
			if (item == null) return;

			if (item.ContainerControl.Equals(m_FilesItemPanel))
			{
				recentFile_Click(item, System.EventArgs.Empty);
			}
			else if (item.ContainerControl.Equals(m_PlacesItemPanel))
			{
				recentPlace_Click(item, System.EventArgs.Empty);
			}
		}

		public void SetPin(BaseItem baseItem, bool isPinned)
		{
			var superParent = baseItem.Parent;
			var item = superParent.Tag as PinnedEntry;
			superParent.Tag = null;
			if (item == null) return;

			item.IsPinned = isPinned;
		}
	}
}
