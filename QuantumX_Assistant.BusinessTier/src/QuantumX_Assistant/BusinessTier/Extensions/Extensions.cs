 /*
  * Static extension helpers for the business tier: regex matching, array filling, integer
  * clamping, Profinet slot and subslot assignment, XML node editing, spread row queries and image
  * list additions. When a transmit channel is placed, DetermineSlotParameters calls GetSlotNumber
  * and then GetLastSubslotNumber. Both skip the channel being placed and any channel not enabled,
  * so the channel's old slot values never affect its new ones. The XML helpers create each new
  * element in the parent node's namespace, so added children match their siblings.
  */
 using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using SELDAVIK.DeviceComponents;
using static SELDAVIK.QuantumX_Assistant.BusinessTier.Modules.Profinet2GSD;
using DevComponents.DotNetBar;
using FarPoint.Win.Spread;
using Math = System.Math;


    namespace SELDAVIK.QuantumX_Assistant.BusinessTier.Extensions
    {
    public static class Extensions
        {
        #region General extensions 

        /// <summary>
        /// The pattern is a regular expression, not a wildcard, and it is case-insensitive unless
        /// other options are passed. Without anchors it matches anywhere in s, so "ab".Like("b") is
        /// true.
        /// </summary>
        public static bool Like(this string s, string pattern, RegexOptions options = RegexOptions.IgnoreCase)
            {
            return Regex.IsMatch(s, pattern, options);
            }

        /// <summary>
        /// Overwrites every element in place. An empty array is left unchanged.
        /// </summary>
        public static void Fill<T>(this T[] array, T value) where T : struct
            {
          
            for (int ix = 0; ix < array.Length; ix++)
                {
                array[ix] = value;
                }
            }

        public static void Fill<T>(this IList<T> array, T value) where T : struct
            {
            
            for (int ix = 0; ix < array.Count; ix++)
                {
                array[ix] = value;
                }
            }

        /// <summary>
        /// Clamps value into the inclusive range minValue..maxValue. For example, 15.FromTo(0, 10)
        /// gives 10 and -3.FromTo(0, 10) gives 0. An empty or reversed range (min &gt;= max) always
        /// yields minValue.
        /// </summary>
        public static int FromTo(this int value, int minValue, int maxValue)
            {
            if (minValue >= maxValue)
                {
                return minValue;
                }
            return Math.Max(minValue, Math.Min(maxValue, value));
            }

        /// <summary>
        /// Clamps value into the exclusive range (minValue, maxValue), so 0.Between(0, 10) gives 1
        /// and 10.Between(0, 10) gives 9. minValue equal to int.MaxValue is returned unchanged
        /// because minValue + 1 would overflow. An empty or reversed range yields minValue + 1, so
        /// 3.Between(5, 5) gives 6.
        /// </summary>
        public static int Between(this int value, int minValue, int maxValue)
            {
            if (minValue == int.MaxValue)
                {
                return minValue;
                }
            if (minValue >= maxValue)
                {
                return minValue+1;
                }
            return Math.Max(minValue + 1, Math.Min(maxValue - 1, value));
            }
        #endregion

        #region QuantumXDevice extensions


        /// <summary>
        /// Calls Equals on the two arguments, so both must be non-null. The comparison is ordinal
        /// and case-sensitive.
        /// </summary>
        public static bool EqualsReference(this Input input, string moduleReference, string signalReference)
            {
            return moduleReference.Equals(input.ModuleReference) && signalReference.Equals(input.SignalReference);
            }

        /// <summary>
        /// True as soon as any channel is Enabled. The array itself must not be null.
        /// </summary>
        public static bool HasActiveChannel(this ProfinetTransmitChannel[] transmitChannels)
            {
            return transmitChannels.FirstOrDefault(ch => ch.Active == eActive.Enabled) != null;
            }

        /// <summary>
        /// Slot rule, counting only enabled channels other than channelNumberToIgnore: if there are
        /// none, return defaultSlotNumber. If one has an input with the same module reference,
        /// return its slot, taking the first such channel in array order. Otherwise return the
        /// highest slot plus one. For example, with enabled slots 1 and 3 and no match, the result
        /// is 4.
        /// </summary>
        public static int GetSlotNumber(this ProfinetTransmitChannel[] transmitChannels, int channelNumberToIgnore, string moduleReference, int defaultSlotNumber)
            {
            Stopwatch st = Stopwatch.StartNew();
            try
                {

                // The Where query is lazy, so each later MoveNext, FirstOrDefault and Max runs the
                // filter over the array again.
                IEnumerable<ProfinetTransmitChannel> profinetTransmitChannels = transmitChannels.Where(ch => ch.Active == eActive.Enabled && ch.Number != channelNumberToIgnore);

                // no other (active) channel has been created --> in order to previous behaviour we return a default 'slot number', see DefaultEmptySlotNumber
                if (!profinetTransmitChannels.GetEnumerator().MoveNext())
                    {
                    return defaultSlotNumber;
                    }

                // Reads ch.Input on every remaining channel, so each of them needs a non-null
                // Input.
                ProfinetTransmitChannel firstChannel = profinetTransmitChannels.FirstOrDefault(ch => ch.Input.ModuleReference == moduleReference);
                if (firstChannel != null)
                    {
                    return firstChannel.Slot;
                    }
                // moduleReference no found: either an input channel or a module reference which is not yet created, e.g. modules Q.bloxA2_2322A_x (inputs) and Q.bloxA2_2322B_x (outputs) don't exist. 
                // So return 'next slot number'.
                return (profinetTransmitChannels.Max((ch) => ch.Slot)) + 1;
                }
            finally
                {
                st.Stop();
                }
            }

        /// <summary>
        /// Returns the highest subslot used by enabled channels in slotNumber, leaving out
        /// channelNumberToIgnore. It returns -1 when no channel qualifies or when slotNumber is
        /// negative. Max runs over the whole array, so the array must hold at least one element.
        /// </summary>
        public static int GetLastSubslotNumber(this ProfinetTransmitChannel[] transmitChannels, int channelNumberToIgnore, int slotNumber)
            {
            Stopwatch st = Stopwatch.StartNew();
            try
                {
                if (slotNumber < 0)
                    {
                    return -1;
                    }
                int lastSubSlot = transmitChannels.Max((ch) => ch.Slot == slotNumber && ch.Active == eActive.Enabled && ch.Number != channelNumberToIgnore ? ch.Subslot : -1);
                return lastSubSlot;
                }
            finally
                {
                st.Stop();
                }
            }

        /// <summary>
        /// Writes the slot and the next free subslot onto profinetTrans. For example, if slot 2
        /// already holds subslots 1 and 2, the channel gets slot 2, subslot 3. A slot with no other
        /// enabled channel gives subslot 1.
        /// </summary>
        public static void DetermineSlotParameters(this ProfinetTransmitChannel profinetTrans, ProfinetTransmitChannel[] profinetTransmitChannels, int defaultSlotNumber, string moduleReference)
            {

            int newSlotNumber = profinetTransmitChannels.GetSlotNumber(profinetTrans.Number, moduleReference, defaultSlotNumber);
            int lastSubslotNumber = profinetTransmitChannels.GetLastSubslotNumber(profinetTrans.Number, newSlotNumber);

            // Covers -1, meaning no channel is in the slot, and a stored subslot of 0. In both
            // cases numbering starts at subslot 1.
            if (lastSubslotNumber < 1)
                {
                lastSubslotNumber = 1;
                }
            else
                {
                lastSubslotNumber++;
                }
                
            profinetTrans.Slot = newSlotNumber;
            profinetTrans.Subslot = lastSubslotNumber;
            }


        #endregion




        #region RTDevice extensions

        /// <summary>
        /// Same test as the Profinet overload, applied to memory mappings.
        /// </summary>
        public static bool HasActiveChannel(this MemoryMap[] memoryMappings)
            {
            return memoryMappings.FirstOrDefault(ch => ch.Active == eActive.Enabled) != null;
            }

        #endregion


        #region XmlHelpers

        /// <summary>
        /// Removes node having 'xPath' from data-tree.
        /// </summary>
        /// <param name="rootNode"></param>
        /// <param name="namespaceMgr"></param>
        /// <param name="xPath"></param>
        public static void RemoveNode(this XmlNode rootNode, XmlNamespaceManager namespaceMgr, string xPath)
            {
            // Only the first match is removed. The call does nothing if no node matches.
            XmlNode node = rootNode.SelectSingleNode(xPath, namespaceMgr);
            if (node != null)
                {
                // remove node
                node.ParentNode.RemoveChild(node);
                }
            }

        /// <summary>
        /// Removes nodes having 'xPath' from data-tree.
        /// </summary>
        /// <param name="rootNode"></param>
        /// <param name="namespaceMgr"></param>
        /// <param name="xPath"></param>
        public static void RemoveNodes(this XmlNode rootNode, XmlNamespaceManager namespaceMgr, string xPath)
            {
            // The matches are copied into a list first, so removing nodes while looping over it
            // does not skip any entries.
            XmlNodeList nodeList = rootNode.SelectNodes(xPath, namespaceMgr);
            if (nodeList != null)
                {
                foreach (XmlNode node in nodeList.Cast<XmlNode>().ToList())
                    {
                    // remove node
                    node.ParentNode.RemoveChild(node);
                    }
                }
            }

        /// <summary>
        /// The element name and each attribute name are the enum member names. The element takes
        /// the parent's namespace URI and is appended after any existing children.
        /// </summary>
        public static XmlElement AppendNewChild(this XmlNode rootNode, eTag tagName, IDictionary<eAttribute, string> attributes = null)
            {
            XmlDocument document = rootNode.OwnerDocument;
            string namespaceUri = rootNode.NamespaceURI;
            XmlElement newElement = document.CreateElement(tagName.ToString(), namespaceUri);
            if (attributes != null)
                {
                foreach (eAttribute attributeName in attributes.Keys)
                    {
                    newElement.SetAttribute(attributeName.ToString(), attributes[attributeName]);
                    }
                }
            rootNode.AppendChild(newElement);
            return newElement;
            }

        /// <summary>
        /// Looks up the first child element with this local name in the parent's namespace. It
        /// creates one only if none exists, so repeated calls return the same element. An existing
        /// child is returned where it is, even if insertBeforeNode is given. insertBeforeNode must
        /// be a child of rootNode.
        /// </summary>
        public static XmlElement GetChildOrAppendNew(this XmlNode rootNode, string tagName, XmlNode insertBeforeNode = null)
            {
            XmlDocument document = rootNode.OwnerDocument;
            string namespaceUri = rootNode.NamespaceURI;
            //read appropriate sensor node
            XmlElement createdNode = rootNode[tagName, namespaceUri];
            if (createdNode == null)
                {
                //create the sensor-node by xml document
                createdNode = document.CreateElement(tagName, namespaceUri);
                //and append to parent
                if (insertBeforeNode == null)
                    {
                    rootNode.AppendChild(createdNode);
                    }
                else
                    {
                    rootNode.InsertBefore(createdNode, insertBeforeNode);
                    }
                }
            return createdNode;
            }
        #endregion

        #region XPwa Spread

        /// <summary>
        /// Lazy iterator that yields rows which are visible and whose Tag is a SignalData with an
        /// active channel. Visible is tested first, so hidden rows' Tags are never read.
        /// </summary>
        public static IEnumerable<Row> GetAllActiveRows(this SheetView sheetView)
            {
            if (sheetView.RowCount == 0)
                {
                yield break;
                }
            foreach (Row row in sheetView.Rows)
                {
                if (row.Visible && (row.Tag as SignalData).IsChannelActive)
                    {
                    yield return row;
                    }
                }
            }

        /// <summary>
        /// An empty sheet returns false without enumerating Rows.
        /// </summary>
        public static bool HasVisibleRows(this SheetView sheetView)
            {
            if (sheetView.RowCount == 0)
                {
                return false;
                }
            return sheetView.Rows.Cast<Row>().Any(row => row.Visible);
            }

        /// <summary>
        /// Returns null for an empty sheet or when every row is hidden.
        /// </summary>
        public static Row FirstVisibleRow(this SheetView sheetView)
            {
            if (sheetView.RowCount == 0)
                {
                return null;
                }
            return sheetView.Rows.Cast<Row>().FirstOrDefault(row => row.Visible);
            }

        #endregion


        #region ImageList

        /// <summary>
        /// Keeps the first image added under a key and ignores later ones with the same key. It
        /// returns the list so calls can be chained.
        /// </summary>
        public static ImageList AddImage(this ImageList imageList, string imageKey, Image image)
            {
            if (!imageList.Images.ContainsKey(imageKey))
                {
                imageList.Images.Add(imageKey, image);
                }
            return imageList;
            }
        #endregion
        }
    }
