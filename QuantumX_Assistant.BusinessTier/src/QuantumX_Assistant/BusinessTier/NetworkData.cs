/*
 * Wraps a device's Network settings together with its identifier, and reads or writes one Ethernet
 * adapter's DHCP flag, IP address and subnet mask by connector position. Each accessor first scans
 * the Ethernets array for an entry whose ConnectorPosition matches. If none matches, a request for
 * ETH0 falls back to the first entry when that entry's position is UNKNOWN. Getters also map an
 * UNKNOWN request to the first entry, and return null or false when nothing matches. Setters write
 * into the Ethernet objects of the Network passed to the constructor.
 */
using SELDAVIK.DeviceComponents;
using SELDAVIK.QuantumX;

namespace SELDAVIK.QuantumX_Assistant.BusinessTier
{
    public class NetworkData
    {
        #region Construction

        /// <summary>
        /// Leaves Uuid at 0 and the network null, so every member that reads the network needs the
        /// two-argument constructor.
        /// </summary>
        public NetworkData() { }
        public NetworkData(ulong uuid, Network network)
        {
            m_Uuid = uuid;
            m_Network = network;
        }

        #endregion

        #region Logistics

        public ulong Uuid
        {
            get { return m_Uuid; }
        }
        public Ethernet[] Eths
        {
            get { return m_Network.Ethernets; }
        }
        public Network Network
        {
            get { return m_Network; }
        }

        public string Gateway
        {
            get { return m_Network.GateWay; }
            set { m_Network.GateWay = value; }
        }

        #endregion

        #region Convenience accessors

        public bool IsFirstAdapterUnknown()
        {
            // Indexes the first entry directly, so an empty Ethernets array throws here.
            return (eAdapterPosition)m_Network.Ethernets[0].ConnectorPosition == eAdapterPosition.UNKNOWN;
        }
        public bool HasSpecificAdapter(eAdapterPosition position)
        {
            foreach (Ethernet eth in m_Network.Ethernets)
            {
                if ((eAdapterPosition)eth.ConnectorPosition == position) return true;
            }

            // Reached only after the scan found no match. Example: with a single adapter at
            // position UNKNOWN, HasSpecificAdapter(ETH0) returns true here, while ETH1-style
            // positions fall through to false.
            if (position == eAdapterPosition.ETH0 && (eAdapterPosition)m_Network.Ethernets[0].ConnectorPosition == eAdapterPosition.UNKNOWN) return true;

            return false;
        }

        public bool GetIsDhcp(eAdapterPosition position)
        {
            foreach (var eth in m_Network.Ethernets)
            {
                if ((eAdapterPosition)eth.ConnectorPosition == position) return eth.Config == eCommConfig.DHCP;
            }

            // Example: with one adapter at position UNKNOWN configured for DHCP, GetIsDhcp(ETH0)
            // finds no match in the loop and returns true from this branch.
            if (position == eAdapterPosition.ETH0 && (eAdapterPosition)m_Network.Ethernets[0].ConnectorPosition == eAdapterPosition.UNKNOWN)
            {
                return m_Network.Ethernets[0].Config == eCommConfig.DHCP;
            }

            // Only reached when no adapter carries UNKNOWN, since such an adapter would already
            // have matched in the loop; the first entry then answers for an unknown position.
            if (position == eAdapterPosition.UNKNOWN)
            {
                return m_Network.Ethernets[0].Config == eCommConfig.DHCP;
            }

            return false;
        }
        public void SetIsDhcp(eAdapterPosition position, bool isDhcp)
        {
            foreach (Ethernet eth in m_Network.Ethernets)
            {
                if ((eAdapterPosition)eth.ConnectorPosition == position)
                {
                    eth.Config = isDhcp ? eCommConfig.DHCP : eCommConfig.MANUAL;
                    return;
                }
            }

            // Setters have no UNKNOWN branch; an unmatched position other than this ETH0 case
            // returns without changing anything and without telling the caller.
            if (position == eAdapterPosition.ETH0 && (eAdapterPosition)m_Network.Ethernets[0].ConnectorPosition == eAdapterPosition.UNKNOWN)
            {
                m_Network.Ethernets[0].Config = isDhcp ? eCommConfig.DHCP : eCommConfig.MANUAL;
            }

            return;
        }

        public string GetIpAddress(eAdapterPosition position)
        {
            foreach (Ethernet eth in m_Network.Ethernets)
            {
                if ((eAdapterPosition)eth.ConnectorPosition == position)
                {
                    return eth.IpAddress;
                }
            }

            if (position == eAdapterPosition.ETH0 && (eAdapterPosition)m_Network.Ethernets[0].ConnectorPosition == eAdapterPosition.UNKNOWN)
            {
                return m_Network.Ethernets[0].IpAddress;
            }

            if (position == eAdapterPosition.UNKNOWN)
            {
                return m_Network.Ethernets[0].IpAddress;
            }

            // Null tells the caller that no adapter matches the requested position.
            return null;
        }
        public void SetIpAddress(eAdapterPosition position, string ipAddress)
        {
            foreach (var eth in m_Network.Ethernets)
            {
                if ((eAdapterPosition)eth.ConnectorPosition == position)
                {
                    eth.IpAddress = ipAddress;
                    return;
                }
            }

            if (position == eAdapterPosition.ETH0 && (eAdapterPosition)m_Network.Ethernets[0].ConnectorPosition == eAdapterPosition.UNKNOWN)
            {
                m_Network.Ethernets[0].IpAddress = ipAddress;
            }

            return;
        }

        public string GetSubnetMask(eAdapterPosition position)
        {
            foreach (var eth in m_Network.Ethernets)
            {
                if ((eAdapterPosition)eth.ConnectorPosition == position)
                {
                    return eth.SubNetMask;
                }
            }

            if (position == eAdapterPosition.ETH0 && (eAdapterPosition)m_Network.Ethernets[0].ConnectorPosition == eAdapterPosition.UNKNOWN)
            {
                return m_Network.Ethernets[0].SubNetMask;
            }

            if (position == eAdapterPosition.UNKNOWN)
            {
                return m_Network.Ethernets[0].SubNetMask;
            }

            return null;
        }
        public void SetSubnetMask(eAdapterPosition position, string subnetMask)
        {
            foreach (var eth in m_Network.Ethernets)
            {
                if ((eAdapterPosition)eth.ConnectorPosition == position)
                {
                    eth.SubNetMask = subnetMask;
                    return;
                }
            }

            if (position == eAdapterPosition.ETH0 && (eAdapterPosition)m_Network.Ethernets[0].ConnectorPosition == eAdapterPosition.UNKNOWN)
            {
                m_Network.Ethernets[0].SubNetMask = subnetMask;
            }

            return;
        }

        #endregion

        #region Fields

        private readonly Network m_Network;
        private readonly ulong m_Uuid;

        #endregion
    }
}
