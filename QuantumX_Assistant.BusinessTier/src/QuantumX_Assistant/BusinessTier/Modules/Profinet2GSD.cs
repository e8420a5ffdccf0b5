/*
 * Builds a GSDML device description for PROFINET from an XML template and a list of PROFINET
 * signal mappings. Init loads the template and an optional image file path into static fields, and
 * BuildGSDML must be called after it. BuildGSDML groups the signals by slot and subslot and
 * removes the template's placeholder module and signal entries. It then appends one module item
 * per slot and one submodule item per subslot, collecting their display texts in a dictionary that
 * is written into the external text list last. The document is saved, the static document
 * reference is cleared, and the image file is moved next to the output file.
 */
using SELDAVIK.QuantumX_Assistant.BusinessTier.Extensions;
using SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace SELDAVIK.QuantumX_Assistant.BusinessTier.Modules
{
    /// <summary>
    /// All state is static, so Init and BuildGSDML share one loaded template at a time.
    /// </summary>
    public static class Profinet2GSD
    {
        /// <summary>
        /// Directory and template archive name are both handed to XDevices.ReadXmlFromQxZipFile in
        /// Init.
        /// </summary>
        private const string CX_GSD_PATH = "/var/www/webmx/profinet/";
        private const string CX_GSD_TEMPLATE_FILE = @"GSDTemplate.zip";

        /// <summary>
        /// Generated module ID per slot; slot 3 gives "ModuleInSlot3".
        /// </summary>
        private const string MODULE_ID_FORMAT = "ModuleInSlot{0}";
        /// <summary>
        /// Generated submodule ID per slot and subslot; slot 2, subslot 5 gives "Slot2_Sub5".
        /// </summary>
        private const string SIGNAL_ID_FORMAT = "Slot{0}_Sub{1}";

        /// <summary>
        /// Text IDs are an element ID plus one of these suffixes, e.g. "ModuleInSlot3_Name" and
        /// "ModuleInSlot3_InfoText".
        /// </summary>
        private const string NAME_POSTFIX = "_Name";
        private const string INFO_TEXT_POSTFIX = "_InfoText";

        /// <summary>
        /// TextId values looked up in the template's CategoryList to find the CategoryRef for
        /// modules and for channels.
        /// </summary>
        private const string ACQUISITION_MODULE_CATEGORY_NAME = "AcquisitionModuleCategoryName";
        private const string CHANNEL_CATEGORY_NAME = "ChannelCategoryName";

        /// <summary>
        /// IDs of the placeholder module and submodule in the template; CleanupTemplate removes
        /// every entry built from them.
        /// </summary>
        private const string DEMO_MODULEITEM_ID = "QxModule";
        private const string DEMO_SUBMODULEITEM_ID = "QxSignal";

        #region GSD specific XPath formats
        /// <summary>
        /// Each path uses the enum member's name as the element name under the "ns" prefix, e.g.
        /// "//ns:UseableModules". The leading "//" searches the whole document even when the query
        /// starts from a child node.
        /// </summary>
        private static readonly string _xPathUseableModules = string.Format("//ns:{0}", eTag.UseableModules);
        private static readonly string _xPathModuleList = string.Format("//ns:{0}", eTag.ModuleList);
        private static readonly string _xPathSubmoduleList = string.Format("//ns:{0}", eTag.SubmoduleList);
        private static readonly string _xPathExternalTextList = string.Format("//ns:{0}", eTag.ExternalTextList);
        private static readonly string _xPathPrimaryLanguage = string.Format("//ns:{0}", eTag.PrimaryLanguage);
        private static readonly string _xPathLanguage = string.Format("//ns:{0}", eTag.Language);
        /// <summary>
        /// Selects the DeviceAccessPointItem whose ID attribute is 'DAP'.
        /// </summary>
        private static readonly string _xPathDeviceAccessPointItem = string.Format("//ns:{0}[@{1} = 'DAP']", eTag.DeviceAccessPointItem, eAttribute.ID);

        // Pfade in der Vorlage
        private static readonly string _xPathDefaultUsableModuleItem = string.Format("//ns:{0}/ns:{1}[@{2} = '{3}']",
                                                                                        eTag.UseableModules, eTag.ModuleItemRef, eAttribute.ModuleItemTarget, DEMO_MODULEITEM_ID);

        private static readonly string _xPathDefaultModuleListItem = string.Format("//ns:{0}/ns:{1}[@{2} = '{3}']",
                                                                                        eTag.ModuleList, eTag.ModuleItem, eAttribute.ID, DEMO_MODULEITEM_ID);

        private static readonly string _xPathDefaultSubmoduleListItem = string.Format("//ns:{0}/ns:{1}[@{2} = '{3}']",
                                                                                        eTag.SubmoduleList, eTag.SubmoduleItem, eAttribute.ID, DEMO_SUBMODULEITEM_ID);

        private static readonly string _xPathDefaultTextItemFormat = string.Format("//ns:{0}[@{1} = '{{0}}']", eTag.Text, eAttribute.TextId);
        /// <summary>
        /// Same two-stage format as above, matching a CategoryList element by its TextId.
        /// </summary>
        private static readonly string _xPathCategoryListItemFormat = string.Format("//ns:{0}[@{1} = '{{0}}']", eTag.CategoryList, eAttribute.TextId);
        #endregion

        /// <summary>
        /// Set by Init and set to null again at the end of BuildGSDML, so each build needs a fresh
        /// Init.
        /// </summary>
        private static XmlDocument m_GsdmlDocument;
        /// <summary>
        /// Kept only when Init finds an existing file at the returned path.
        /// </summary>
        private static string m_ImageFilePath;

        /// <summary>
        /// Member names are turned into XML element names through ToString and string formatting,
        /// so each spelling must match the template's element names exactly, including "Useable".
        /// </summary>
        public enum eTag
        {
            DeviceAccessPointItem,
            CategoryList,

            UseableModules,
            ModuleItemRef,
            ModuleList,
            ModuleItem,
            ModuleInfo,
            Name,
            InfoText,

            UseableSubmodules,
            SubmoduleItemRef,
            SubmoduleList,
            SubmoduleItem,
            IOData,
            Input,
            DataItem,
            BitDataItem,

            ExternalTextList,
            PrimaryLanguage,
            Language,
            Text,

        }
        /// <summary>
        /// Like eTag, the member names are used directly as attribute names in XPath expressions
        /// and attribute lookups.
        /// </summary>
        public enum eAttribute
        {
            DNS_CompatibleName,

            ModuleItemTarget,
            FixedInSlots,

            ID,
            ModuleIdentNumber,
            PhysicalSubslots,

            CategoryRef,
            TextId,

            SubmoduleItemTarget,
            FixedInSubslots,
            SubmoduleIdentNumber,
            MayIssueProcessAlarm,
            Consistency,
            DataType,
            UseAsBits,
            BitOffset,

            Value,
        }

        /// <summary>
        /// Pairs a PROFINET signal with the source signal found for its Input; the source may be
        /// null, and later code reads it with null-conditional access.
        /// </summary>
        private class Data
        {
            public Data(SignalData signalData, SignalData sourceSignalData)
            {
                this.ProfinetSignalData = signalData;
                this.SourceSignalData = sourceSignalData;
            }
            public SignalData ProfinetSignalData { get;  }
            public SignalData SourceSignalData { get; }
        }

        /// <summary>
        /// Returns slots in ascending order, each holding its subslots in ascending order. For
        /// example, signals at (1,2), (1,1) and (3,1) give {1: {1, 2}, 3: {1}}.
        /// </summary>
        private static SortedDictionary<int, SortedDictionary<int, Data>> GetSlotSubslotDictionaries(List<SignalData> signalDatas, List<SignalData> sourceSignalDatas)
        {
            // key = slot
            // value = dictionary
            //      key = subslot
            //      value= data item assigned to subslot
            SortedDictionary<int, SortedDictionary<int, Data>> result = new SortedDictionary<int, SortedDictionary<int, Data>>();
            for (int i = 0; i < signalDatas.Count; i++)
            {
                // Umrechnung von Trace ProfinetSignalData in ehemalige XDevices SignalData (welche auch die OriginalNr. anthielt)
                SignalData traceProfinetSignalData = signalDatas[i];
                // The source signal is looked up by the PROFINET signal's Input within
                // sourceSignalDatas.
                SignalData traceSensorSignalData = SignalHelper.FindSourceSignalData(sourceSignalDatas, traceProfinetSignalData.Input);

                SortedDictionary<int, Data> slotDictionary;
                // A slot dictionary is created only when the first signal for that slot arrives,
                // so every slot dictionary ends up with at least one entry.
                if (!result.TryGetValue(traceProfinetSignalData.SlotNumber, out slotDictionary))
                {
                    slotDictionary = new SortedDictionary<int, Data>();
                    result.Add(traceProfinetSignalData.SlotNumber, slotDictionary);
                }

                // On a duplicate slot/subslot pair the first signal is kept and the later one is
                // only logged.
                if (!slotDictionary.ContainsKey(traceProfinetSignalData.SubslotNumber))
                {
                    slotDictionary.Add(traceProfinetSignalData.SubslotNumber, new Data(traceProfinetSignalData, traceSensorSignalData));
                }
                else
                {
                    CUtil.WriteLog(CUtil.eTraceType.Warning, 0, "Subslot {0} already exists for slot {1} ({2})",
                                    traceProfinetSignalData.SubslotNumber, traceProfinetSignalData.SlotNumber, traceProfinetSignalData.SignalPath);
                }
            }

            return result;
        }

        /// <summary>
        /// Removes the template's placeholder ModuleItemRef, ModuleItem and SubmoduleItem, plus
        /// their name and info texts. Without this step, the placeholder module would remain in the
        /// output next to the generated ones.
        /// </summary>
        private static void CleanupTemplate(XmlNode rootNode, XmlNamespaceManager namespaceMgr)
        {
            rootNode.RemoveNode(namespaceMgr, _xPathDefaultUsableModuleItem);
            rootNode.RemoveNode(namespaceMgr, _xPathDefaultModuleListItem);
            rootNode.RemoveNode(namespaceMgr, _xPathDefaultSubmoduleListItem);

            // Text entries are removed through RemoveNodes, the plural form, in contrast to the
            // single-node removals above.
            rootNode.RemoveNodes(namespaceMgr, string.Format(_xPathDefaultTextItemFormat, $"{DEMO_MODULEITEM_ID}{NAME_POSTFIX}"));
            rootNode.RemoveNodes(namespaceMgr, string.Format(_xPathDefaultTextItemFormat, $"{DEMO_MODULEITEM_ID}{INFO_TEXT_POSTFIX}"));
            rootNode.RemoveNodes(namespaceMgr, string.Format(_xPathDefaultTextItemFormat, $"{DEMO_SUBMODULEITEM_ID}{NAME_POSTFIX}"));
            rootNode.RemoveNodes(namespaceMgr, string.Format(_xPathDefaultTextItemFormat, $"{DEMO_SUBMODULEITEM_ID}{INFO_TEXT_POSTFIX}"));
        }

        /// <summary>
        /// The template must contain a UseableModules element; otherwise the select returns null
        /// and the append fails.
        /// </summary>
        private static void InsertUsableModules(XmlNode rootNode, XmlNamespaceManager namespaceMgr, int[] slotNumbers, Dictionary<string, string> externalTextList)
        {
            XmlNode useableModulesNode = rootNode.SelectSingleNode(_xPathUseableModules, namespaceMgr);
            // One reference per slot, in ascending slot order; slot 4 gets target "ModuleInSlot4"
            // fixed in slot "4".
            foreach (int slotNumber in slotNumbers)
            {
                useableModulesNode.AppendNewChild(eTag.ModuleItemRef, new Dictionary<eAttribute, string>
                {
                    { eAttribute.ModuleItemTarget, string.Format(MODULE_ID_FORMAT, slotNumber)},
                    { eAttribute.FixedInSlots, slotNumber.ToString() },
                });
            }
        }
        /// <summary>
        /// Appends the ModuleItem for one slot, with its texts and its usable submodule references,
        /// and records the module's display texts in externalTextList.
        /// </summary>
        private static void InsertModuleItem(XmlNode rootNode, XmlNamespaceManager namespaceMgr, int slotNumber, SortedDictionary<int, Data> subslots, Dictionary<string, string> externalTextList)
        {
            // Die Modul-ID ist einzigartig gemäß Scheme "ModuleInSlot..2.." (für PNIO unwichtig)
            string moduleItemID = string.Format(MODULE_ID_FORMAT, slotNumber);

            // Because subslots is sorted, the first entry is the lowest subslot, and its source
            // signal supplies the module's device name and label. The dictionary is never empty
            // here.
            Data firstData = subslots.Values.First();
            SignalData sourceSensorSignalData = firstData.SourceSignalData;

            // Subslots {1, 2, 4} give PhysicalSubslots "1..4", which covers the whole range even
            // when numbers are missing in between.
            int minSubslot = subslots.Min(kvp => kvp.Value.ProfinetSignalData.SubslotNumber);
            int maxSubslot = subslots.Max(kvp => kvp.Value.ProfinetSignalData.SubslotNumber);

            // Für den Texteintrag
            string moduleName = sourceSensorSignalData?.DeviceName ?? SignalData.GetInputReferenceTexts(firstData.ProfinetSignalData.Input)[0];
            // Without a source signal, the name falls back to the first input reference text and
            // the info text to a fixed string. A missing template category falls back to "I/O
            // Module".
            string moduleInfoText = sourceSensorSignalData?.ModuleLabel ?? "module unknown";

            // der IOModul String (die Aufnahmekategorie) wird in die GSD geschrieben ("CategoryList") leider ist der DNS-Name unbekannt
            string acquisitionModuleCategoryRef = GetCategoryRef(rootNode, namespaceMgr, ACQUISITION_MODULE_CATEGORY_NAME)
                                                  ?? "I/O Module";

            // The template must contain a ModuleList element for the append below to succeed.
            XmlNode moduleListNode = rootNode.SelectSingleNode(_xPathModuleList, namespaceMgr);

            // Every generated module gets the same fixed ModuleIdentNumber; only the ID and the
            // subslot range differ per slot.
            XmlElement moduleItemElem = moduleListNode.AppendNewChild(eTag.ModuleItem,new Dictionary<eAttribute, string>()
            {
                {eAttribute.ID, moduleItemID },
                {eAttribute.ModuleIdentNumber, "0x00000103"},
                {eAttribute.PhysicalSubslots, $"{minSubslot.ToString()}..{maxSubslot.ToString()}"},
            });
            XmlElement moduleInfoElem = moduleItemElem.AppendNewChild(eTag.ModuleInfo,  new Dictionary<eAttribute, string>()
            {
                {eAttribute.CategoryRef, acquisitionModuleCategoryRef },
            });
            moduleInfoElem.AppendNewChild(eTag.Name, new Dictionary<eAttribute, string>()
            {
                {eAttribute.TextId, $"{moduleItemID}{NAME_POSTFIX}"},
            });
            // Dictionary.Add throws on a duplicate key. Keys stay unique because each slot number
            // appears only once in the sorted slot dictionary.
            externalTextList.Add($"{moduleItemID}{NAME_POSTFIX}", moduleName);

            moduleInfoElem.AppendNewChild(eTag.InfoText, new Dictionary<eAttribute, string>()
            {
                {eAttribute.TextId, $"{moduleItemID}{INFO_TEXT_POSTFIX}"},
            });
            externalTextList.Add($"{moduleItemID}{INFO_TEXT_POSTFIX}", moduleInfoText);

            // The references are nested inside this module item, not under the global
            // UseableModules.
            InsertUseableSubmodules(moduleItemElem, namespaceMgr, slotNumber, subslots.Keys.ToArray(), externalTextList);
        }
        private static void InsertUseableSubmodules(XmlNode moduleItemNode, XmlNamespaceManager namespaceMgr, int slotNumber, int[] subslotNumbers, Dictionary<string,string> externalTextList)
        {
            // The element is appended without attributes.
            XmlElement usableSubModulesElem = moduleItemNode.AppendNewChild(eTag.UseableSubmodules, null);

            foreach (int subslotNumber in subslotNumbers)
            {
                // Slot 2, subslot 3 yields target "Slot2_Sub3" fixed in subslot "3". This must
                // match the ID given to the SubmoduleItem in InsertSubmoduleList.
                usableSubModulesElem.AppendNewChild(eTag.SubmoduleItemRef, new Dictionary<eAttribute, string>()
                {
                    {eAttribute.SubmoduleItemTarget, string.Format(SIGNAL_ID_FORMAT, slotNumber, subslotNumber)},
                    {eAttribute.FixedInSubslots, subslotNumber.ToString() },
                });
            }
        }
        /// <summary>
        /// Appends one SubmoduleItem per subslot of a slot to the global SubmoduleList. IDs are
        /// built the same way as in InsertUseableSubmodules, so the references resolve.
        /// </summary>
        private static void InsertSubmoduleList(XmlNode rootNode, XmlNamespaceManager namespaceMgr, int slotNumber, SortedDictionary<int, Data> subslots, Dictionary<string, string> externalTextList)
        {
            XmlNode submoduleListNode = rootNode.SelectSingleNode(_xPathSubmoduleList, namespaceMgr);
            int[] subslotNumbers = subslots.Keys.ToArray();
            for (int j = 0, nSize = subslotNumbers.Length; j < nSize; j++)
            {
                // Die Signal-ID ist einzigartig gemäß Scheme "Slot..2.._Sub..2.." (für PNIO unwichtig)
                string signalItemID = string.Format(SIGNAL_ID_FORMAT, slotNumber, subslotNumbers[j]);

                // subslotNumbers comes from the same dictionary's keys, so this lookup always
                // succeeds.
                Data data = subslots[subslotNumbers[j]];
                SignalData sourceSensorSignalData = data.SourceSignalData;

                // Für den Texteintrag

                string signalTextName = sourceSensorSignalData?.SignalName ?? SignalData.GetInputReferenceTexts(data.ProfinetSignalData.Input)[1];
                // Without a source signal, the name falls back to the second input reference text
                // and the info text to "signal unknown".
                string signalInfoText = sourceSensorSignalData?.SensorText ?? "signal unknown";

                // The category is looked up again for each subslot; the result is the same every
                // time because the template does not change between iterations.
                string dataItemCategoryRef = GetCategoryRef(rootNode, namespaceMgr, CHANNEL_CATEGORY_NAME)
                                             ?? "Channel";
                // SubmoduleIdentNumber is fixed for every generated submodule.
                XmlElement submoduleElem = submoduleListNode.AppendNewChild(eTag.SubmoduleItem, new Dictionary<eAttribute, string>()
                {
                    {eAttribute.ID, signalItemID },
                    {eAttribute.SubmoduleIdentNumber, "0x00010001" },
                    {eAttribute.MayIssueProcessAlarm, "false" },
                });
                // Builds IOData/Input, with one Float32 value item and one Unsigned8 status item
                // under Input.
                XmlElement inputElem = submoduleElem.AppendNewChild(eTag.IOData, null)
                             .AppendNewChild(eTag.Input, new Dictionary<eAttribute, string>()
                {
                    {eAttribute.Consistency, "All items consistency" },
                });
                // The TextIds of both data items are fixed and shared by all submodules. They are
                // not added to externalTextList, so no text entries are created for them here.
                inputElem.AppendNewChild(eTag.DataItem, new Dictionary<eAttribute, string>()
                {
                    {eAttribute.DataType, "Float32" },
                    {eAttribute.TextId, "DataItem_QxSignal" },
                });
                XmlElement statusDataItemElem = inputElem.AppendNewChild(eTag.DataItem, new Dictionary<eAttribute, string>()
                 {
                     {eAttribute.DataType, "Unsigned8"},
                     {eAttribute.UseAsBits, "true" },
                     {eAttribute.TextId, "DataItem_QxStatus" },
                 });
                // Only these bit offsets of the status byte get BitDataItem entries, each with
                // TextId "QxStatus_Bit" plus the offset, e.g. "QxStatus_Bit3". These TextIds are
                // not added to externalTextList either.
                string[] AllowStatusBits = new string[] { "0", "3", "5", "7" };
                for (int k = 0, nSizeStatusBits = AllowStatusBits.Length; k < nSizeStatusBits; k++)
                {
                    statusDataItemElem.AppendNewChild(eTag.BitDataItem, new Dictionary<eAttribute, string>()
                                 {
                                     {eAttribute.BitOffset, AllowStatusBits[k] },
                                     {eAttribute.TextId, $"QxStatus_Bit{AllowStatusBits[k]}" },
                                 });
                }
                XmlElement moduleInfoElem = submoduleElem.AppendNewChild(eTag.ModuleInfo,  new Dictionary<eAttribute, string>()
                {
                    {eAttribute.CategoryRef, dataItemCategoryRef },
                });
                moduleInfoElem.AppendNewChild(eTag.Name, new Dictionary<eAttribute, string>()
                {
                    {eAttribute.TextId, $"{signalItemID}{NAME_POSTFIX}"},
                });
                // Keys include both slot and subslot, so Add cannot collide for distinct subslots.
                externalTextList.Add($"{signalItemID}{NAME_POSTFIX}", signalTextName);

                moduleInfoElem.AppendNewChild(eTag.InfoText, new Dictionary<eAttribute, string>()
                {
                    {eAttribute.TextId, $"{signalItemID}{INFO_TEXT_POSTFIX}"},
                });
                externalTextList.Add($"{signalItemID}{INFO_TEXT_POSTFIX}", signalInfoText);
            }
        }
        /// <summary>
        /// Writes the collected texts into the first PrimaryLanguage and the first Language element
        /// of the document. It must run after every module and submodule has been inserted, because
        /// only then is the collection complete.
        /// </summary>
        private static void InsertExternalTextList(XmlNode rootNode, XmlNamespaceManager namespaceMgr, Dictionary<string, string> externalTextList)
        {
            // All three elements must exist in the template, or the later selects and appends fail
            // on null.
            XmlNode externalTextListNode = rootNode.SelectSingleNode(_xPathExternalTextList, namespaceMgr);
            XmlNode primaryLanguageNode = externalTextListNode.SelectSingleNode(_xPathPrimaryLanguage, namespaceMgr);
            XmlNode languageNode = externalTextListNode.SelectSingleNode(_xPathLanguage, namespaceMgr);

            foreach (string textID in externalTextList.Keys.ToArray())
            {
                // Inhalt muss mit vorhandenen Vorlagetexten passen!
                XmlNode itemNode = primaryLanguageNode.SelectSingleNode($"ns:{eTag.Text}[@{eAttribute.TextId} = '{textID}']", namespaceMgr);
                // A new text is appended to PrimaryLanguage, and a deep copy with the same TextId
                // and Value goes to Language, so both lists stay aligned.
                if (itemNode == null)
                {
                    XmlElement element = primaryLanguageNode.AppendNewChild(eTag.Text, new Dictionary<eAttribute, string>()
                    {
                        {eAttribute.TextId, textID },
                        {eAttribute.Value, externalTextList[textID] },
                    });
                    languageNode.AppendChild(element.CloneNode(true));
                }
                else
                {
                    // An existing text must already carry a Value attribute, since its value is
                    // overwritten rather than created.
                    itemNode.Attributes[eAttribute.Value.ToString()].Value = externalTextList[textID];
                    // The matching Language entry is updated only if it exists there as well.
                    itemNode = languageNode.SelectSingleNode($"ns:{eTag.Text}[@{eAttribute.TextId} = '{textID}']", namespaceMgr);
                    if (itemNode != null)
                    {
                        itemNode.Attributes[eAttribute.Value.ToString()].Value = externalTextList[textID];
                    }

                }
            }
        }

        /// <summary>
        /// If the template has no 'DAP' access point, nothing is changed. If it has one, that
        /// element must already carry a DNS_CompatibleName attribute.
        /// </summary>
        private static void SetDnsCompatibleName(XmlElement rootNode, XmlNamespaceManager namespaceMgr, string deviceName)
        {
            XmlNode DAPItem = rootNode.SelectSingleNode(_xPathDeviceAccessPointItem, namespaceMgr);
            if(DAPItem == null)
            {
                return;
            }

            DAPItem.Attributes[eAttribute.DNS_CompatibleName.ToString()].Value = deviceName;
        }

        /// <summary>
        /// Appends a space and the timestamp to the 'DapTextName' text in both language lists, e.g.
        /// Value "Device" with "2020" becomes "Device 2020".
        /// </summary>
        private static void SetDateTimeInExternalTextList(XmlNode rootNode, XmlNamespaceManager namespaceMgr, string dateTime)
        {
            XmlNode externalTextListNode = rootNode.SelectSingleNode(_xPathExternalTextList, namespaceMgr);
            XmlNode primaryLanguageNode = externalTextListNode.SelectSingleNode(_xPathPrimaryLanguage, namespaceMgr);
            XmlNode languageNode = externalTextListNode.SelectSingleNode(_xPathLanguage, namespaceMgr);

            // Inhalt muss mit vorhandenen Vorlagetexten passen!
            XmlNode itemNode = primaryLanguageNode.SelectSingleNode($"ns:{eTag.Text}[@{eAttribute.TextId} = 'DapTextName']", namespaceMgr);
            // Each list is checked on its own, so a text missing from one list does not stop the
            // update of the other.
            if(itemNode != null)
            {
                XmlAttribute textAttribute = itemNode.Attributes[eAttribute.Value.ToString()];
                // The text is extended, not replaced. Because the document is discarded after each
                // build, the timestamp is added only once per loaded template.
                textAttribute.Value += " " + dateTime;
            }
            itemNode = languageNode.SelectSingleNode($"ns:{eTag.Text}[@{eAttribute.TextId} = 'DapTextName']", namespaceMgr);
            if (itemNode != null)
            {
                XmlAttribute textAttribute = itemNode.Attributes[eAttribute.Value.ToString()];
                textAttribute.Value += " " + dateTime;
            }
        }

        /// <summary>
        /// Returns the ID attribute of the CategoryList element whose TextId matches, or null when
        /// there is none. Callers then use their own default.
        /// </summary>
        private static string GetCategoryRef(XmlNode rootNode, XmlNamespaceManager namespaceMgr, string categoryTextId)
        {
            XmlNode categoryListItemNode = rootNode.SelectSingleNode(String.Format(_xPathCategoryListItemFormat, categoryTextId), namespaceMgr);
            if (categoryListItemNode == null)
            {
                return null;
            }

            // A matching element without an ID attribute would make this lookup fail.
            return categoryListItemNode.Attributes[eAttribute.ID.ToString()].Value;
        }

        /// <summary>
        /// Loads the template into the static document and remembers the image path when that file
        /// exists. The reader's message is returned as-is.
        /// </summary>
        public static string Init(ulong uuid)
        {
            string message;
            string imageFilePath;
            m_GsdmlDocument = XDevices.ReadXmlFromQxZipFile(uuid, CX_GSD_PATH, CX_GSD_TEMPLATE_FILE, out message, out imageFilePath);

            // An empty path or a path to a missing file leaves m_ImageFilePath unchanged.
            if (!String.IsNullOrEmpty(imageFilePath) && File.Exists(imageFilePath))
            {
                m_ImageFilePath = imageFilePath;
            }
            return message;
        }

        /// <summary>
        /// Returns false without writing anything when no template is loaded or when signalDatas is
        /// null or empty. Otherwise it fills the template, saves it to outputFileName and returns
        /// true.
        /// </summary>
        public static bool BuildGSDML(List<SignalData> signalDatas, List<SignalData> sourceSignalDatas, string outputFileName, string creationDateTime)
        {
            if (m_GsdmlDocument == null)
            {
                return false;
            }
            if (signalDatas == null)
            {
                return false;
            }
            if (signalDatas.Count == 0)
            {
                return false;
            }

            // A null sourceSignalDatas list is passed on unchanged to the source lookup.
            SortedDictionary<int, SortedDictionary<int, Data>> dict = GetSlotSubslotDictionaries(signalDatas, sourceSignalDatas);
            int[] slotNumbers = dict.Keys.ToArray();

            // Relevante Knoten im Template suchen und aktualisieren:
            // - useableModules
            // - moduleList
            // - submoduleList
            //   - externText Id

            Dictionary<string, string> externalTextList = new Dictionary<string, string>();

            // The template's elements are in its default namespace. Binding that URI to the "ns"
            // prefix lets the prefixed XPath expressions match them; unprefixed names would match
            // no element.
            XmlNamespaceManager namespaceMgr = new XmlNamespaceManager(m_GsdmlDocument.NameTable);
            XmlElement rootNode = m_GsdmlDocument.DocumentElement;
            namespaceMgr.AddNamespace("ns", rootNode.NamespaceURI);
            // Placeholders are removed before any generated content is added.
            CleanupTemplate(rootNode, namespaceMgr);

            // DNS-CompatibleName aus geerbtem Profinet-Objekt (wur auch unter NameOnStation verwendet)
            string deviceName = signalDatas[0].Profinet.DeviceName;
            // The first signal's PROFINET device name is used. When it is blank, the signal's own
            // DeviceName is used instead.
            if (string.IsNullOrWhiteSpace(deviceName))
            {
                // FallBack: Alt-Objekt wird immer noch mitgeerbt und darin wird immer noch der  DNS-CompatibleName verwendet
                deviceName = signalDatas[0].DeviceName;
            }

            SetDnsCompatibleName(rootNode, namespaceMgr, deviceName);
            SetDateTimeInExternalTextList(rootNode, namespaceMgr, creationDateTime);

            // Module references for all slots are inserted first; the loop below then adds each
            // slot's ModuleItem and SubmoduleItems in ascending slot order.
            InsertUsableModules(rootNode, namespaceMgr, slotNumbers, externalTextList);
            for (int i = 0, nSlotSize = slotNumbers.Length; i < nSlotSize; i++)
            {
                int slotNumber = slotNumbers[i];
                SortedDictionary<int, Data> subslots = dict[slotNumber];
                InsertModuleItem(rootNode, namespaceMgr, slotNumber, subslots, externalTextList);
                InsertSubmoduleList(rootNode, namespaceMgr, slotNumber, subslots, externalTextList);
            }
            // Runs after the loop so that every name and info text collected by the module and
            // submodule inserts is written.
            InsertExternalTextList(rootNode, namespaceMgr, externalTextList);

            // Save overwrites an existing file at outputFileName.
            m_GsdmlDocument.Save(outputFileName);

            // Clearing the document makes any further BuildGSDML call return false until Init
            // loads the template again.
            m_GsdmlDocument = null;

            if (!String.IsNullOrEmpty(m_ImageFilePath))
            {
                // The image keeps its file name and goes into the output file's directory.
                string fileName = Path.Combine(Path.GetDirectoryName(outputFileName), Path.GetFileName(m_ImageFilePath));
                try
                {
                    if (File.Exists(fileName))
                    {
                        // File.Move does not overwrite an existing destination, so an older file
                        // with that name is deleted first.
                        File.Delete(fileName);
                    }
                    // Exceptions from deleting or moving the image are caught here, so the build
                    // result is not affected by them.
                    File.Move(m_ImageFilePath, fileName);
                }
                catch { }

            }

            // Only reached after the document has been saved.
            return true;
        }
    }
}
