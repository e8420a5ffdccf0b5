/*
 * A typed collection of file-info items that shows each item to TypeDescriptor consumers, such as
 * a property grid, as its own property named "#index". When properties are requested and the first
 * item is a clSystemFileInfo with neither Date nor Version, GetProperties first opens that item's
 * zip in the command-line firmware directory. It extracts each entry to a temp folder, reads
 * program type, version and date, and copies them onto the item with the same file name. It may
 * also append a controller entry. Descriptors are built only after this, so appended items get
 * descriptors too.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using SELDAVIK.Modules.QxFileInfo;
using ICSharpCode.SharpZipLib.Zip; 

namespace SELDAVIK.XUpdater.Data
{
   public class clFileCollection : CollectionBase, ICustomTypeDescriptor
   {
      public void Add(clSELDAVIK_FileInfo value)
      {
         this.List.Add((object)value);
      }

      public void Remove(clSELDAVIK_FileInfo value)
      {
         this.List.Remove((object)value);
      }

      public clSELDAVIK_FileInfo this[int index]
      {
         get
         {
            return ((clSELDAVIK_FileInfo)(List[index]));
         }
      }


      #region ICustomTypeDescriptor impl
      public String GetClassName()
      {
         return TypeDescriptor.GetClassName(this, true);
      }

      public AttributeCollection GetAttributes()
      {
         return TypeDescriptor.GetAttributes(this, true);
      }

      public String GetComponentName()
      {
         return TypeDescriptor.GetComponentName(this, true);
      }

      public TypeConverter GetConverter()
      {
         return TypeDescriptor.GetConverter(this, true);
      }

      public EventDescriptor GetDefaultEvent()
      {
         return TypeDescriptor.GetDefaultEvent(this, true);
      }

      public PropertyDescriptor GetDefaultProperty()
      {
         return TypeDescriptor.GetDefaultProperty(this, true);
      }

      public object GetEditor(Type editorBaseType)
      {
         return TypeDescriptor.GetEditor(this, editorBaseType, true);
      }

      public EventDescriptorCollection GetEvents(Attribute[] attributes)
      {
         return TypeDescriptor.GetEvents(this, attributes, true);
      }

      public EventDescriptorCollection GetEvents()
      {
         return TypeDescriptor.GetEvents(this, true);
      }

      public object GetPropertyOwner(PropertyDescriptor pd)
      {
         return (this);
      }

      /// <summary>
      /// The attribute filter is ignored, so every item is returned whatever attributes are asked
      /// for.
      /// </summary>
      public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
      {
        
         return this.GetProperties();
      }

      public PropertyDescriptorCollection GetProperties()
      {
       
        
         PropertyDescriptorCollection pdc =
            new PropertyDescriptorCollection(null);

         // An empty collection yields an empty descriptor set and skips extraction.
         if (List.Count > 0)
         {
            // The type check is exact, so subclasses of clSystemFileInfo never trigger extraction.
            // Only the first item is checked: empty Date and Version mark it as not yet filled.
            // The check repeats on each call until some entry fills them.
            if (List[0].GetType() == typeof(clSystemFileInfo)
                  &&
                  String.IsNullOrEmpty((List[0] as clSystemFileInfo).Date)
                  &&
                  String.IsNullOrEmpty((List[0] as clSystemFileInfo).Version))
            {
               String fileName = Path.Combine(
                                   SELDAVIK.Modules.CUtil.CommandLineArgs.CustomDirForFirmwareFiles, 
                                   (List[0] as clSystemFileInfo).ZipFilename);
               ExtractZipFile(fileName, this);
            }

            // Runs after extraction so that items appended by ExtractZipFile are listed as well.
            // Position i becomes the property name, e.g. the third item is "#2".
            for (int i = 0; i < List.Count; i++) 
            {
               clFileCollectionCollectionDescriptor cpd =
                  new clFileCollectionCollectionDescriptor((clSELDAVIK_FileInfo)List[i], i);
               pdc.Add(cpd);
            }
         }
         return pdc;
      }
      #endregion

      public Boolean Contains(Object value)
      {
         return (List.Contains(value));
      }

      #region private functions

   
      /// <summary>
      /// Streams every entry of the archive into the temp folder under its bare file name, reads
      /// its info, updates the matching item in col, then deletes the temp copy. Folder parts are
      /// dropped, so two entries with the same name in different folders share one temp path.
      /// </summary>
      private void ExtractZipFile(String FileName, clFileCollection col)
      {
         // Allocated once and reused for every entry; it only sets the chunk size and does not
         // limit how large an entry can be.
         const int MAX_BUFFERSIZE = 5 * 1024 * 1024;
         FileInfo fi = new FileInfo(FileName);

         // Avoid error message: "Application is trying 
         // to corrupt a file, TraceTool.exe is 
         // attempting to write outside the file"
         try
         {
            // Any exception here is swallowed, so a missing or unreadable archive fails later at
            // File.Open instead.
            ZipFile zipfile = new ICSharpCode.SharpZipLib.Zip.ZipFile(FileName);
            zipfile.Close();
         }
         catch
         {
            // nothing
         }

         ICSharpCode.SharpZipLib.Zip.ZipEntry zipEntry;
         String fileName;
         // GetTempPath ends with a separator, so the product name and marker form one folder name
         // directly under temp. CreateDirectory does nothing if the folder already exists.
         String zipTempDir = System.IO.Path.GetTempPath() +
                             System.Windows.Forms.Application.ProductName +
                             "$$$SELDAVIK_FirmwareUpdaterZipTempDir$$$";
         System.IO.Directory.CreateDirectory(zipTempDir);

         // FileShare.ReadWrite lets the archive be opened even while another handle has it open
         // for writing.
         ICSharpCode.SharpZipLib.Zip.ZipInputStream stream =
            new ICSharpCode.SharpZipLib.Zip.ZipInputStream(
            System.IO.File.Open(FileName,
                                System.IO.FileMode.Open,
                                System.IO.FileAccess.Read,
                                System.IO.FileShare.ReadWrite));

         byte[] buffer = new byte[MAX_BUFFERSIZE];
         while ((zipEntry = stream.GetNextEntry()) != null)
         {
             fileName = Path.GetFileName(zipEntry.Name);
             if (zipEntry.IsDirectory == false)
             {
                // Entries whose name ends in a separator give an empty file name and are skipped.
                if (fileName != null && fileName.Length > 0)
                {
                   // Extract file to temp dir
                   System.IO.FileStream writer =
                      System.IO.File.Create(Path.Combine(zipTempDir, fileName));
                   int size;
                   // Read returns only the current entry's bytes and 0 at its end, so each temp
                   // file holds exactly one entry.
                   while ((size = stream.Read(buffer, 0, buffer.Length)) > 0)
                   {
                      writer.Write(buffer, 0, size);
                   }
                   writer.Close();

                    SELDAVIK.Modules.QxFileInfo.clMxFileInfo mxFileInfo =
                        new SELDAVIK.Modules.QxFileInfo.clMxFileInfo(Path.Combine(zipTempDir, fileName));

                   // Files whose program type is unknown change nothing in the collection; they
                   // are only extracted and deleted.
                   if (mxFileInfo.MxPrgTyp != clMxFileInfo.enMxPrgTyp.MPT_UNKNOWN.ToString())
                   {
                      // The first item whose Filename equals the entry's bare name is updated, and
                      // the break ends the search there.
                      for (int i = 0; i < col.List.Count; i++)
                      {
                         clSystemFileInfo fi_ = (col.List[i] as clSystemFileInfo);
                         if (fi_.Filename == fileName)
                         {
                            fi_.Programm = mxFileInfo.MxPrgTyp.ToString();
                            fi_.Version = mxFileInfo.Version;
                            fi_.Date = mxFileInfo.Date;
                            // Only the first NECInfo element is looked at, and only when its exact
                            // type is clMxControllerFile. Its data is copied into a new
                            // clSystemFileInfo appended to col. This is safe inside the loop
                            // because the break follows right away. Later entries can then match
                            // the appended item by name.
                            if (mxFileInfo.NECInfo != null)
                            {
                               if (mxFileInfo.NECInfo[0].GetType() == typeof(clMxControllerFile))
                               {
                                  clMxControllerFile rte = mxFileInfo.NECInfo[0] as clMxControllerFile;
                                  clSystemFileInfo newRteFi = new clSystemFileInfo();
                                  newRteFi.ZipFilename = rte.ZipFilename;
                                  newRteFi.Filename    = rte.Filename;
                                  newRteFi.Programm    = rte.Programm;
                                  newRteFi.Version     = rte.Version;
                                  newRteFi.Date        = rte.Date;

                                  col.Add(newRteFi);
                               }

                            }
                            break;
                         }
                      }
                   }
                   // The temp copy is removed whether or not it matched an item.
                   System.IO.File.Delete(Path.Combine(zipTempDir, fileName));
                }
             }
         }
         stream.Close();
      }

      #endregion
   }

   /// <summary>
   /// Exposes one collection item as a property. GetValue returns the stored item whatever
   /// component is passed. SetValue and ResetValue do nothing, so assigning a whole new value is
   /// discarded even though IsReadOnly is false. Edits to the returned object's own properties
   /// change the item directly.
   /// </summary>
   public class clFileCollectionCollectionDescriptor : PropertyDescriptor
   {
      private clSELDAVIK_FileInfo m_FileInfoBag;

      private int index = -1;

      /// <summary>
      /// The base name uses the same "#" plus index form as Name, e.g. index 4 gives "#4".
      /// </summary>
      public clFileCollectionCollectionDescriptor(clSELDAVIK_FileInfo coll, int idx) :
         base("#" + idx.ToString(), null)
      {
         this.m_FileInfoBag = coll;
         this.index = idx;
      }

      public override AttributeCollection Attributes
      {
         get
         {
            return new AttributeCollection(null);
         }
      }

      public override bool CanResetValue(object component)
      {
         return true;
      }

      /// <summary>
      /// Reports the item's runtime type, not the collection's.
      /// </summary>
      public override Type ComponentType
      {
         get
         {
            return this.m_FileInfoBag.GetType();
         }
      }

      public override string DisplayName
      {
         get
         {
             return m_FileInfoBag.Filename;
         }

      }

      public override string Description
      {
         get
         {
            System.Text.StringBuilder value = new System.Text.StringBuilder();
            value.Append(SELDAVIK.Modules.Info.GetLocalizedString("clSELDAVIK_FileInfo.ZipFilename.DisplayName") + " ");
            value.Append(this.m_FileInfoBag.ZipFilename);
            value.Append(", " + SELDAVIK.Modules.Info.GetLocalizedString("clSELDAVIK_FileInfo.Filename.DisplayName") + " ");
            value.Append(this.m_FileInfoBag.Filename);

            if (m_FileInfoBag is clMxControllerFile)
            {
               value.Append(", " + SELDAVIK.Modules.Info.GetLocalizedString("clMxControllerFile.Date.DisplayName") + " ");
               value.Append((m_FileInfoBag as clMxControllerFile).Date);
            }

            return value.ToString();
         }
      }

      public override object GetValue(object component)
      {
         return this.m_FileInfoBag;
      }

      public override bool IsReadOnly
      {
         get
         {
            return false;
         }
      }

      public override string Name
      {
         get
         {
            return "#" + this.index.ToString();
         }
      }

      /// <summary>
      /// The item's runtime type, which lets the grid pick the editor and converter for that type.
      /// </summary>
      public override Type PropertyType
      {
         get
         {
            return this.m_FileInfoBag.GetType();
         }
      }

      public override void ResetValue(object component)
      {
      }

      public override bool ShouldSerializeValue(object component)
      {
         return true;
      }

      public override void SetValue(object component, object value)
      {
      }
   }
}
