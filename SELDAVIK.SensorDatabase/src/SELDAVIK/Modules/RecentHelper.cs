/*
 * Keeps two DotNetBar item panels, one of recent files and one of recent folders, in step with a
 * ';'-separated settings string that is read and written through delegates supplied by the caller.
 * In each panel, pinned PinnedEntry items sit before the first non-PinnedEntry item, which serves
 * as the separator, and unpinned ones sit after it. Every insert, removal or pin change goes
 * through the static helpers, which pick the slot and show the separator only when both groups are
 * present. Clicks on entries, whether direct or routed from a menu through DoRecentItemClick, are
 * passed to the caller's delegates. The settings string is written only by SaveRecentItemsList, so
 * panel changes reach the settings only when that method is called.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Layout;
using dotnetteddSecuritySpace;
using SELDAVIK.AddinLibrary;
using SELDAVIK.AddinLibrary.SensorDB;
using SELDAVIK.Device;
using SELDAVIK.Device.HMD;
using SELDAVIK.Framework;
using SELDAVIK.Modules;
using SELDAVIK.Properties;
using SELDAVIK.StPinObj;
using SELDAVIK.StPinObj.Enum;
using SELDAVIK.TEDS;
using SELDAVIK.TEDS.TedsFileFormatTemplates;
using SELDAVIK.TEDS.Tedssf;
using SELDAVIK.Utils;
using SELDAVIK.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using SELDAVIK.Device.SpaceContact;
using System.Xml.Linq;

namespace SELDAVIK.Modules
{
  /// <summary>
  /// RecentHelper
  /// </summary>
  internal class RecentHelper
  {
    #region Fields

    /// <summary>
    /// Both panels must be non-null, because the constructor reads their Items at once.
    /// </summary>
    private ItemPanel m_FilesItemPanel;
    private ItemPanel m_PlacesItemPanel;

    #endregion


    #region delegates

    /// <summary>
    /// The defaults do nothing and the getter yields null, so a null constructor argument quietly
    /// disables that feature. With the null getter, loading finds nothing and saving always calls
    /// the setter.
    /// </summary>
    private Action<PinnedEntry> m_RecentFileClick = rf => { return; };
    private Action<PinnedEntry> m_RecentPlaceClick = rp => { return; };
    private Func<string> m_GetRecentFilesInSettings = () => { return null; };
    private Action<string> m_SetRecentFilesInSettings = s => { return; };

    #endregion

    public RecentHelper(
      ItemPanel filesItemPanel, ItemPanel placesItemPanel,
      Action<PinnedEntry> recentFileClick, Action<PinnedEntry> recentPlaceClick,
      Func<string> getRecentFilesInSettings, Action<string> setRecentFilesInSettings
    )
    {
      m_FilesItemPanel = filesItemPanel;
      m_PlacesItemPanel = placesItemPanel;
      // Fixes separator visibility for any entries already in the panels before the helper adds
      // its own.
      SetSeparatorVisibility(m_FilesItemPanel.Items);
      SetSeparatorVisibility(m_PlacesItemPanel.Items);

      if (recentFileClick != null)
      {
        m_RecentFileClick = recentFileClick;
      }
      if (recentPlaceClick != null)
      {
        m_RecentPlaceClick = recentPlaceClick;
      }
      if (getRecentFilesInSettings != null)
      {
        m_GetRecentFilesInSettings = getRecentFilesInSettings;
      }
      if (setRecentFilesInSettings != null)
      {
        m_SetRecentFilesInSettings = setRecentFilesInSettings;
      }
    }

    /// <summary>
    /// Runs after an entry's pin state flips: the entry is taken out and reinserted so it lands on
    /// the other side of the separator, then the panel is redrawn.
    /// </summary>
    private void recentItem_PinnedStateChanged(object sender, EventArgs e)
    {
      MoveEntryAfterPinnedStateChanged(m_FilesItemPanel.Items, sender as PinnedEntry);
      m_FilesItemPanel.Refresh();
    }

    private void recentPlace_PinnedStateChanged(object sender, EventArgs e)
    {
      MoveEntryAfterPinnedStateChanged(m_PlacesItemPanel.Items, sender as PinnedEntry);
      m_PlacesItemPanel.Refresh();
    }

    /// <summary>
    /// Passes the click to the caller's delegate; a sender that is not a PinnedEntry is logged as a
    /// warning and ignored.
    /// </summary>
    private void recentFile_Click(object sender, EventArgs e)
    {
      PinnedEntry p = sender as PinnedEntry;
      if (null == p)
      {
        CUtil.WriteLog(CUtil.eTraceType.Warning, 0, "recentFile_Click() - PinnedEntry expected but got '{0}'.", sender.GetType().Name);
        return;
      }
      m_RecentFileClick(p);
    }

    /// <summary>
    /// Same as recentFile_Click, but for the places panel and the place delegate.
    /// </summary>
    private void recentPlace_Click(object sender, EventArgs e)
    {
      PinnedEntry p = sender as PinnedEntry;
      if (null == p)
      {
        CUtil.WriteLog(CUtil.eTraceType.Warning, 0, "recentPlace_Click() - PinnedEntry expected but got '{0}'.", sender.GetType().Name);
        return;
      }
      m_RecentPlaceClick(p);
    }

    /// <summary>
    /// The separator is shown only when there are more than two items, the first and last are both
    /// PinnedEntry, and their pin states differ. Example: [pinned A, separator, unpinned B] gives n
    /// = 3 with A pinned and B not, so it is shown; in [separator, B] the first item is no entry,
    /// so it is hidden. With no separator, its index equals the count and nothing is changed.
    /// </summary>
    private static void SetSeparatorVisibility(SubItemsCollection items)
    {
      int n = items.Count;
      bool hasVisibleSplitter = false;
      PinnedEntry firstEntry = (n > 0) ? (items[0] as PinnedEntry) : null;
      PinnedEntry lastEntry = (n > 0) ? (items[n - 1] as PinnedEntry) : null;
      if ((n > 2) && (firstEntry != null) && (lastEntry != null))
      {
        hasVisibleSplitter = (firstEntry.IsPinned != lastEntry.IsPinned);
      }
      int separatorIdx = GetSeparatorIndex(items);
      if (separatorIdx < n)
      {
        items[separatorIdx].Visible = hasVisibleSplitter;
      }
    }

    /// <summary>
    /// A pinned entry starts at the separator's slot, the end of the pinned group, and an unpinned
    /// one at the end of the list. The scan then moves it before the first item of the same group
    /// for which PinnedEntry's &lt;= holds. Example: for [P1, separator, U1] and a new pinned entry
    /// that is not &lt;= P1, the result is 1, just before the separator.
    /// </summary>
    private static int GetInsertingIndex(SubItemsCollection items, PinnedEntry entry)
    {
      bool isPin = entry.IsPinned;
      int itemsCount = items.Count;
      int insertAt = isPin ? GetSeparatorIndex(items) : itemsCount;
      for (int i = 0; i < itemsCount; i++)
      {
        PinnedEntry item = items[i] as PinnedEntry;
        if (item == null) { continue; }
        if (item.IsPinned != isPin) { continue; }
        if (entry <= item)
        {
          insertAt = i;
          break;
        }
      }
      return insertAt;
    }

    /// <summary>
    /// Index of the first item that is not a PinnedEntry, or the item count when there is none,
    /// including on an empty list.
    /// </summary>
    private static int GetSeparatorIndex(SubItemsCollection items)
    {
      int n = items.Count;
      int s = n;
      for (int i = 0; i < n; i++)
      {
        if (items[i] is PinnedEntry) { continue; }
        s = i;
        break;
      }
      return s;
    }

    /// <summary>
    /// Matching uses PinnedEntry's own != operator against a string, so that type decides what
    /// counts as a duplicate; the first match wins.
    /// </summary>
    private static PinnedEntry FindEntry(SubItemsCollection items, string entryText)
    {
      foreach (BaseItem item in items)
      {
        PinnedEntry i = item as PinnedEntry;
        if (i == null) { continue; }
        if (i != entryText) { continue; }
        return i;
      }
      return null;
    }

    /// <summary>
    /// All insertions pass through here, so each group's order and the separator's visibility stay
    /// consistent.
    /// </summary>
    private static void InsertEntry(SubItemsCollection items, PinnedEntry entry)
    {
      int idx = GetInsertingIndex(items, entry);
      items.Add(entry, idx);
      SetSeparatorVisibility(items);
    }

    /// <summary>
    /// A null entry, from a sender that was not a PinnedEntry, is ignored.
    /// </summary>
    private static void MoveEntryAfterPinnedStateChanged(SubItemsCollection items, PinnedEntry entry)
    {
      if (entry == null) { return; }
      items.Remove(entry);
      InsertEntry(items, entry);
    }

    /// <summary>
    /// Returns null both when the file is missing (logged) and when a matching entry is already
    /// listed, so the result does not tell the two apart. A relative path is resolved against the
    /// current directory. The entry shows the file name as Text and its folder as Text2, which
    /// GetRecentFile joins back into a path.
    /// </summary>
    private PinnedEntry AddRecentFile(string filePath, bool isPinned)
    {
      if (!File.Exists(filePath))
      {
        CUtil.WriteLog(CUtil.eTraceType.Warning, 0, "AddRecentFile() - File '{0}' not found.", filePath);
        return null;
      }

      if (!Path.IsPathRooted(filePath)) { filePath = Path.GetFullPath(filePath); }
      string fn = Path.GetFileName(filePath);
      string dn = Path.GetDirectoryName(filePath);
      SubItemsCollection items = m_FilesItemPanel.Items;
      PinnedEntry f = FindEntry(items, filePath);
      if (f != null) { return null; }
      f = new PinnedEntry
      {
        Name = "FileEntry" + items.Count.ToString(),
        Image = SELDAVIKFileInfo.GetImage(filePath),
        IsPinned = isPinned,
        Text = fn,
        Text2 = dn
      };
      f.Click += recentFile_Click;
      f.PinnedStateChanged += recentItem_PinnedStateChanged;
      InsertEntry(items, f);
      return f;
    }

    /// <summary>
    /// Removes, disposes and redraws; the separator is rechecked because the removed entry may have
    /// been the last of its group.
    /// </summary>
    private void RemoveRecentFile(PinnedEntry entry)
    {
      if (entry == null) { return; }
      SubItemsCollection items = m_FilesItemPanel.Items;
      items.Remove(entry);
      entry.Dispose();
      SetSeparatorVisibility(items);
      m_FilesItemPanel.Refresh();
    }

    /// <summary>
    /// A path that is not an existing folder is replaced by its parent folder, so a file path
    /// records the folder that holds it. The path is then made absolute and given a trailing
    /// backslash, so a folder written with or without one is stored the same way. Example:
    /// C:\data\run1.ted becomes C:\data, then C:\data\ before the duplicate check.
    /// </summary>
    private void AddRecentPlace(string filePath, bool isPinned)
    {
      if (!Directory.Exists(filePath))
      {
        filePath = Path.GetDirectoryName(filePath);
      }
      if (!Directory.Exists(filePath))
      {
        CUtil.WriteLog(CUtil.eTraceType.Warning, 0, "AddRecentPlace() - Place '{0}' not found.", filePath);
        return;
      }

      if (!Path.IsPathRooted(filePath)) { filePath = Path.GetFullPath(filePath); }
      if (!filePath.EndsWith("\\")) { filePath += @"\"; }
      string shownTexth = filePath;
      SubItemsCollection items = m_PlacesItemPanel.Items;
      PinnedEntry p = FindEntry(items, filePath);
      if (p != null) { return; }
      p = new PinnedEntry
      {
        Name = "PlaceEntry" + items.Count.ToString(),
        Image = SELDAVIKFileInfo.GetImage(filePath),
        IsPinned = isPinned,
        Text = shownTexth
      };
      p.Click += recentPlace_Click;
      p.PinnedStateChanged += recentPlace_PinnedStateChanged;
      InsertEntry(items, p);
    }

    /// <summary>
    /// Counterpart of RemoveRecentFile for the places panel.
    /// </summary>
    private void RemoveRecentPlace(PinnedEntry entry)
    {
      if (entry == null) { return; }
      SubItemsCollection items = m_PlacesItemPanel.Items;
      items.Remove(entry);
      entry.Dispose();
      SetSeparatorVisibility(items);
      m_PlacesItemPanel.Refresh();
    }

    /// <summary>
    /// In the stored string, a leading '#' marks a pinned item. Items without an extension count as
    /// folders and are added as places if they exist. Existing files are added as files, and each
    /// also adds its folder with the same pin state unless the whole string ends with a backslash.
    /// Missing paths, empty segments and files without an extension are skipped, and InsertEntry
    /// decides the panel order, not the stored order.
    /// </summary>
    public void LoadRecentItemsListFromSettings()
    {
      string recentFiles = m_GetRecentFilesInSettings();
      if (!string.IsNullOrEmpty(recentFiles))
      {
        // Checked once on the whole string, not per item.
        bool f = recentFiles.EndsWith("\\");
        foreach (string it in recentFiles.Split(new char[] { ';' }))
        {
          string txt = it;
          bool pin = txt.StartsWith("#");
          if (pin) { txt = txt.Remove(0, 1); }
          if (!Path.HasExtension(txt))
          {
            if (System.IO.Directory.Exists(txt))
            {
              AddRecentPlace(txt, pin);
            }
          }
          else if (System.IO.File.Exists(txt))
          {
            AddRecentFile(txt, pin);
            if (!f)
            {
              AddRecentPlace(txt, pin);
            }
          }
        }
      }
    }

    /// <summary>
    /// Writes files first, then places, each prefixed with '#' when pinned and turned into text by
    /// PinnedEntry's explicit string conversion, in the format LoadRecentItemsListFromSettings
    /// reads. Separator items are skipped, and the setter is called only when the result differs
    /// from the current setting.
    /// </summary>
    public void SaveRecentItemsList()
    {
      List<string> p = new List<string>(
        m_FilesItemPanel.Items.Count + m_PlacesItemPanel.Items.Count
      );
      foreach (BaseItem it in m_FilesItemPanel.Items)
      {
        PinnedEntry f = it as PinnedEntry;
        if (f == null) { continue; }
        if (f.IsPinned) { p.Add("#" + (string)f); }
        else { p.Add((string)f); }
      }
      foreach (BaseItem it in m_PlacesItemPanel.Items)
      {
        PinnedEntry f = it as PinnedEntry;
        if (f == null) { continue; }
        if (f.IsPinned) { p.Add("#" + (string)f); }
        else { p.Add((string)f); }
      }
      string recentFiles = string.Join(";", p.ToArray());
      if (m_GetRecentFilesInSettings() != recentFiles)
      {
        m_SetRecentFilesInSettings(recentFiles);
      }
    }

    /// <summary>
    /// Adds the file and the folder that holds it, both unpinned; the folder is tried even when the
    /// file entry comes back null.
    /// </summary>
    public PinnedEntry AddRecentItem(string fileName)
    {
      PinnedEntry p = AddRecentFile(fileName, false);
      AddRecentPlace(fileName, false);
      return p;
    }

    /// <summary>
    /// The list is chosen by the entry's container control; an entry in neither panel is left
    /// alone.
    /// </summary>
    public void RemoveRecentItem(PinnedEntry entry)
    {
      if (entry == null) { return; }
      if (entry.ContainerControl
          .Equals(m_FilesItemPanel))
      {
        RemoveRecentFile(entry);
      }
      else if (entry.ContainerControl
               .Equals(m_PlacesItemPanel))
      {
        RemoveRecentPlace(entry);
      }
    }

    /// <summary>
    /// Walks backwards so RemoveAt does not shift indexes not yet visited; only PinnedEntry items
    /// are removed and disposed, so the separator stays.
    /// </summary>
    public void RemoveAllRecentItems(bool isFileItems)
    {
      ItemPanel f = isFileItems ? m_FilesItemPanel : m_PlacesItemPanel;
      SubItemsCollection items = f.Items;
      for (int i = items.Count - 1; i >= 0; i--)
      {
        PinnedEntry it = items[i] as PinnedEntry;
        if (it == null) { continue; }
        items.RemoveAt(i);
        it.Dispose();
      }
      SetSeparatorVisibility(items);
      f.Refresh();
    }

    /// <summary>
    /// Hit-tests the current cursor position against the files panel, and against the places panel
    /// only when nothing was hit there. Each flag is true when an item was hit or the point lies
    /// inside that panel's bounds, so empty panel space still reports its list. The result is the
    /// hit item's parent when that parent is a PinnedEntry, else null.
    /// </summary>
    public PinnedEntry GetRightClickedItem(out bool isRecentFileListPopup, out bool isRecentPlaceListPopup)
    {
      Point
        mos = Cursor.Position,
        p;
      isRecentFileListPopup = false;
      isRecentPlaceListPopup = false;
      p = m_FilesItemPanel.PointToClient(mos);
      BaseItem i = m_FilesItemPanel.HitTest(p.X, p.Y);
      isRecentFileListPopup = (i != null || p.X >= 0 && p.X < m_FilesItemPanel.Width && p.Y >= 0 && p.Y < m_FilesItemPanel.Height);
      if (i == null)
      {
        p = m_PlacesItemPanel.PointToClient(mos);
        i = m_PlacesItemPanel.HitTest(p.X, p.Y);
        isRecentPlaceListPopup = (i != null || p.X >= 0 && p.X < m_PlacesItemPanel.Width && p.Y >= 0 && p.Y < m_PlacesItemPanel.Height);
      }
      return (i == null) ? null : i.Parent as PinnedEntry;
    }

    /// <summary>
    /// Reads the item at index 1, so at least two items are needed, and returns null when that item
    /// is not a PinnedEntry. The path is rebuilt from Text2 (folder) and Text (file name).
    /// </summary>
    public string GetRecentFile()
    {
      if (m_FilesItemPanel.Items.Count > 1)
      {
        PinnedEntry f = m_FilesItemPanel.Items[1] as PinnedEntry;
        if (f != null)
        {
          return Path.Combine(f.Text2, f.Text);
        }
      }
      return null;
    }

    /// <summary>
    /// Same index-1 rule; a place's Text is already the full folder path with its trailing
    /// backslash.
    /// </summary>
    public string GetRecentPlace()
    {
      if (m_PlacesItemPanel.Items.Count > 1)
      {
        PinnedEntry f = m_PlacesItemPanel.Items[1] as PinnedEntry;
        if (f != null)
        {
          return f.Text;
        }
      }
      return null;
    }

    /// <summary>
    /// The entry comes from the Tag of the item's parent, and the Tag is cleared at once, so each
    /// stored entry is handled at most once and an empty Tag does nothing. The entry then goes to
    /// the same handler as a direct click, chosen by the panel that holds it.
    /// </summary>
    public void DoRecentItemClick(BaseItem baseItem)
    {
      BaseItem parent = baseItem.Parent;
      PinnedEntry pinnedEntry = parent.Tag as PinnedEntry;
      parent.Tag = null;
      if (pinnedEntry == null)
      {
        return;
      }
      if (pinnedEntry.ContainerControl.Equals(m_FilesItemPanel))
      {
        recentFile_Click(pinnedEntry, EventArgs.Empty);
        return;
      }
      if (pinnedEntry.ContainerControl.Equals(m_PlacesItemPanel))
      {
        recentPlace_Click(pinnedEntry, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Uses and clears the parent's Tag as DoRecentItemClick does. It does not reorder anything
    /// itself; moving the entry is left to the PinnedStateChanged handlers attached when it was
    /// created.
    /// </summary>
    public void SetPin(BaseItem baseItem, bool isPinned)
    {
      BaseItem parent = baseItem.Parent;
      PinnedEntry pinnedEntry = parent.Tag as PinnedEntry;
      parent.Tag = null;
      if (pinnedEntry == null)
      {
        return;
      }
      pinnedEntry.IsPinned = isPinned;
    }
  }
}
