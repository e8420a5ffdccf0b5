using System;
using System.Collections;
using System.Net;
using DevComponents.AdvTree;
using SELDAVIK.QuantumX_Assistant.BusinessTier;

namespace SELDAVIK.QuantumX_Assistant.Modules
{
    /// <summary>
	/// Base class to allow easy implementation of comparer for <see cref="PreScanResult"/> objects as well as <see cref="Node"/> instances that are used to display a <see cref="PreScanResult"/>.
	/// </summary>
    public abstract class PreScanResultNodeComparerBase : IComparer
    {
        /// <summary>
		/// Compares <see cref="PreScanResult"/> objects.
		/// </summary>
		/// <param name="psr1">The first <see cref="PreScanResult"/> object to compare.</param>
		/// <param name="psr2">The second <see cref="PreScanResult"/> object to compare.</param>
		/// <returns>An integer value with the usual meaning for a .NET compare method up to the value <c>int.MinValue</c> which is reserved to tell the base class to use the default compare mechanism.</returns>
		internal abstract int DoCompare(PreScanResult psr1, PreScanResult psr2);

        int IComparer.Compare(object x, object y)
        {
            // quick test for null value objects
            if (x == null && y == null)
                return 0;

            // to be able to sort <see cref="Node"/> objects we compare them by their data objects which must be <see cref="PreScanResult"/> objects
            if (x is Node && y is Node)
            {
                Node n1 = (x as Node);
                Node n2 = (y as Node);

                // sort row expanded nodes the same way when new nodes comes in during a prescan operation
                if (n1.HasChildNodes)
                    n1.Nodes.Sort(this);

                if (n2.HasChildNodes)
                    n2.Nodes.Sort(this);

                PreScanResult psr1 = (n1.DataKey as PreScanResult);
                PreScanResult psr2 = (n2.DataKey as PreScanResult);

                if (psr1 != null && psr2 != null)
                {
                    int res = DoCompare(psr1, psr2);
                    // int.MinValue is the signal to fall back to the generic comparison below, so
                    // no DoCompare override may return it as a real result. The reversed comparers
                    // pass it through unchanged because they only swap the arguments.
                    if (res != int.MinValue)
                        return res;
                }
            }

            // test if first argument is IComparable object and use its CompareTo method
            if (x is IComparable)
                return (x as IComparable).CompareTo(y);

            // else revert to the object-compare method if no other option left
            return new Comparer(System.Globalization.CultureInfo.CurrentCulture).Compare(x, y);
        }
    }

    public class PreScanResultNodeIpComparer : PreScanResultNodeComparerBase
    {
        internal override int DoCompare(PreScanResult psr1, PreScanResult psr2)
        {
            IPAddress ip1, ip2;

            if (IPAddress.TryParse(psr1.IpAddress, out ip1) && IPAddress.TryParse(psr2.IpAddress, out ip2))
            {
                byte[] b1 = ip1.GetAddressBytes();
                byte[] b2 = ip2.GetAddressBytes();

                // assuming the address space differs if length is different
                if (b1.Length != b2.Length)
                    return b1.Length.CompareTo(b2.Length);

                for (int i = 0; i < b1.Length; i++)
                {
                    if (b1[i] != b2[i])
                    {
                        return b1[i].CompareTo(b2[i]);
                    }
                }

                // same ip address
                return 0;
            }

            // Either address failed to parse, so the base class falls back to its generic
            // comparison.
            return int.MinValue;
        }
    }

    public class PreScanResultNodeIpComparerReverse : PreScanResultNodeIpComparer
    {
        internal override int DoCompare(PreScanResult psr1, PreScanResult psr2)
        {
            return base.DoCompare(psr2, psr1);
        }
    }

    public class PreScanResultNodeUuidComparer : PreScanResultNodeComparerBase
    {
        internal override int DoCompare(PreScanResult psr1, PreScanResult psr2)
        {
            // ordinary string comparison
            return psr1.Uuid.CompareTo(psr2.Uuid);
        }
    }

    public class PreScanResultNodeUuidComparerReverse : PreScanResultNodeComparerBase
    {
        /// <summary>
        /// The parameters are declared in swapped order, so the comparison below runs on the second
        /// item first and sorts descending.
        /// </summary>
        internal override int DoCompare(PreScanResult psr2, PreScanResult psr1)
        {
            // ordinary string comparison
            return psr1.Uuid.CompareTo(psr2.Uuid);
        }
    }

    public class PreScanResultNodeSubnetMaskComparer : PreScanResultNodeComparerBase
    {
        internal override int DoCompare(PreScanResult psr1, PreScanResult psr2)
        {
            IPAddress ip1, ip2;

            if (IPAddress.TryParse(psr1.SubnetMask, out ip1) && IPAddress.TryParse(psr2.SubnetMask, out ip2))
            {
                byte[] b1 = ip1.GetAddressBytes();
                byte[] b2 = ip2.GetAddressBytes();

                // assuming the address space differs if length is different
                if (b1.Length != b2.Length)
                    return b1.Length.CompareTo(b2.Length);

                for (int i = 0; i < b1.Length; i++)
                {
                    if (b1[i] != b2[i])
                    {
                        return b1[i].CompareTo(b2[i]);
                    }
                }

                // same ip address
                return 0;
            }

            return int.MinValue;
        }
    }

    public class PreScanResultNodeSubnetMaskComparerReverse : PreScanResultNodeSubnetMaskComparer
    {
        internal override int DoCompare(PreScanResult psr1, PreScanResult psr2)
        {
            return base.DoCompare(psr2, psr1);
        }
    }

    public class PreScanResultNodeNameComparer : PreScanResultNodeComparerBase
    {
        internal override int DoCompare(PreScanResult psr1, PreScanResult psr2)
        {
            return psr1.CompareTo(psr2);
        }
    }

    public class PreScanResultNodeNameComparerReverse : PreScanResultNodeNameComparer
    {
        internal override int DoCompare(PreScanResult psr1, PreScanResult psr2)
        {
            return base.DoCompare(psr2, psr1);
        }
    }

    public class PreScanResultNodeTypeComparer : PreScanResultNodeComparerBase
    {
        internal override int DoCompare(PreScanResult psr1, PreScanResult psr2)
        {
            int res = psr1.ModuleType.CompareTo(psr2.ModuleType);

            // Devices of the same type are ordered by the object's own comparison.
            if (res == 0)
            {
                res = psr1.CompareTo(psr2);
            }

            return res;
        }
    }
    
    public class PreScanResultNodeTypeComparerReverse : PreScanResultNodeTypeComparer
    {
        internal override int DoCompare(PreScanResult psr1, PreScanResult psr2)
        {
            return base.DoCompare(psr2, psr1);
        }
    }

    public class PreScanResultNodeFirmwareVersionComparer : PreScanResultNodeComparerBase
    {
        internal override int DoCompare(PreScanResult psr1, PreScanResult psr2)
        {
            bool b1IsEmpty = string.IsNullOrEmpty(psr1.FirmwareVersion);
            bool b2IsEmpty = string.IsNullOrEmpty(psr2.FirmwareVersion);

            // consider empty values as lowest and if both are empty then resort to comparing objects
            if (b1IsEmpty && b2IsEmpty)
                return psr1.CompareTo(psr2);
            // An empty or null version sorts below any version that has a value.
            if (b1IsEmpty)
                return -1;
            if (b2IsEmpty)
                return 1;

            string[] versionNumbers1 = psr1.FirmwareVersion.Split('.');
            string[] versionNumbers2 = psr2.FirmwareVersion.Split('.');

            // Only the segments both versions share are compared here. For example, "1.9" sorts
            // before "1.10" because 9 is less than 10.
            for (int i = 0; i < Math.Min(versionNumbers1.Length, versionNumbers2.Length); i++)
            {
                if (versionNumbers1[i] != versionNumbers2[i])
                {
                    int num1, num2;
                    int res = 0;

                    // try compare by numbers, parse from left to right
                    if (int.TryParse(versionNumbers1[i], out num1)
                        && int.TryParse(versionNumbers2[i], out num2))
                    {
                        res = num1.CompareTo(num2);
                    }
                    else
                    {
                        // A segment that is not an integer on either side is compared as a string,
                        // so "1.a" and "1.b" sort alphabetically.
                        res = versionNumbers1[i].CompareTo(versionNumbers2[i]);
                    }

                    // Segments that differ as text can still parse to the same number, for example
                    // "01" and "1", so the tie is broken by comparing the objects.
                    if (res == 0)
                        res = psr1.CompareTo(psr2);

                    return res;
                }
            }

            // When all shared segments are equal, the shorter version sorts first: "1.2" comes
            // before "1.2.1".
            if (versionNumbers1.Length != versionNumbers2.Length)
                return versionNumbers1.Length.CompareTo(versionNumbers2.Length);

            return psr1.CompareTo(psr2);
        }
    }

    public class PreScanResultNodeFirmwareVersionComparerReverse : IComparer
    {
        // use one static comparer to reverse sort result
        static IComparer m_Comparer = new PreScanResultNodeFirmwareVersionComparer();

        /// <summary>
        /// Swapping x and y reverses the whole comparison, including the generic fallback, not just
        /// the DoCompare result.
        /// </summary>
        int IComparer.Compare(object x, object y)
        {
            return m_Comparer.Compare(y, x);
        }
    }
}
