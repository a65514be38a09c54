/*
 * A TInStack implementation built on System.Net that provides DNS lookups, socket creation,
 * binding, connecting, listening, accepting, sending, receiving, socket naming and byte-order
 * conversion. The caller owns each Socket and passes it in; the only state held here is the
 * FLocalAddresses list. Most methods share one error path: the .NET call runs inside try, and any
 * exception is stored in LastException and then replaced by the exception that InStackDotNet.Error
 * builds from it. The socket-option, byte-order, IPv6-support and local-address methods skip that
 * path, so their exceptions propagate unchanged.
 */
namespace Torrerix.Intraweb
{
    using System;
    using Elrevia.Vcl;
    using Elrevia.Delphi;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Security.Cryptography;

    [Elrevia.Delphi.TUnitName("Torrerix.Intraweb.InStackDotNet")]
    public class TInStackDotNet :
        TInStack
    {
        static TInStackDotNet()
        {
            // Forces the InStackDotNet unit's static setup to run, which provides BIPVersion and
            // Error used below, before any instance is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InStackDotNet).TypeHandle);
        }

        public TInStackDotNet()
        {
        }

        /// <summary>
        /// Raw method implementation
        /// </summary>
        protected internal override string ReadHostName()
        {
            // ex is set only in the catch block. The throw after the try is reached only on
            // failure, because success returns from inside the try.
            Exception ex = null;
            string result;
            try
            {
                result = System.Net.Dns.GetHostName();
                return result;
            }
            catch (Exception E1)
            {
                Elrevia.Delphi.Units.System.LastException = E1;
                ex = E1;
            }
            throw Torrerix.Intraweb.Units.InStackDotNet.Error(ex);
        }

        /// <summary>
        /// Raw method implementation
        /// </summary>
        protected internal override string HostByName(
            [System.Runtime.InteropServices.In]string AHostName,
            [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValueAttribute(TIdIPVersion.Id_IPv4)]TIdIPVersion AIPVersion  /* = Id_IPv4*/
            )
        {
            Exception ex = null;
            string result;
            try
            {
                // A null AddressList is counted as zero addresses, so the loop is skipped and the
                // not-found error below is raised.
                System.Net.IPAddress[] addresses = System.Net.Dns.Resolve(AHostName).AddressList;
                int count;
                if (addresses == null)
                    count = 0;
                else
                    count = addresses.Length;
                for (int i = 0; i < count; i++)
                {
                    // BIPVersion is indexed by the IP-version enum's integer value to get the
                    // address family to match. The first address of that family wins, and any
                    // others are ignored.
                    if (addresses[i].AddressFamily == Torrerix.Intraweb.Units.InStackDotNet.BIPVersion[(int)AIPVersion])
                    {
                        result = addresses[i].ToString();
                        // This is the one success path here that also clears LastException.
                        Elrevia.Delphi.Units.System.LastException = null;
                        return result;
                    }
                }
                // Raised when no resolved address has the wanted family. It is caught just below,
                // so it also passes through Error like a DNS failure would.
                throw new System.Net.Sockets.SocketException(11001);
            }
            catch (Exception E1)
            {
                Elrevia.Delphi.Units.System.LastException = E1;
                ex = E1;
            }
            throw Torrerix.Intraweb.Units.InStackDotNet.Error(ex);
        }

        /// <summary>
        /// Raw method implementation
        /// </summary>
        protected internal override string GetLocalAddress()
        {
            // Takes the first entry of LocalAddresses.
            string result = LocalAddresses[0];
            return result;
        }

        /// <summary>
        /// Raw method implementation
        /// </summary>
        protected internal override TStrings GetLocalAddresses()
        {
            // The list object is created once and reused. The same instance is returned on every
            // call.
            if (FLocalAddresses == null)
                FLocalAddresses = new Elrevia.Vcl.TStringList();
            // Repopulates on every read, so callers always get a fresh list in the shared object.
            PopulateLocalAddresses();
            TStrings result = FLocalAddresses;
            return result;
        }

        /// <summary>
        /// Raw method implementation
        /// </summary>
        protected internal override void PopulateLocalAddresses()
        {
            // Clearing first keeps repeated calls from piling up duplicate entries.
            FLocalAddresses.Clear();
            // Fills the list from a reverse lookup of IPAddress.Any and copies each address in the
            // returned list as a string.
            System.Net.IPHostEntry Addresses = System.Net.Dns.GetHostByAddress(System.Net.IPAddress.Any);
            System.Net.IPAddress[] addressList = Addresses.AddressList;
            int count;
            if (addressList == null)
                count = 0;
            else
                count = addressList.Length;
            for (int i = 0; i < count; i++)
                FLocalAddresses.Add(Addresses.AddressList[i].ToString());
        }

        /// <summary>
        /// Raw method implementation
        /// </summary>
        public override void Bind(
            System.Net.Sockets.Socket ASocket,
            [System.Runtime.InteropServices.In]string AIP,
            [System.Runtime.InteropServices.In]int APort,
            [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValueAttribute(TIdIPVersion.Id_IPv4)]TIdIPVersion AIPVersion  /* = Id_IPv4*/
            )
        {
            Exception ex = null;
            try
            {
                string ip = AIP;
                // A null or empty IP is replaced by a default string for IPv4 or IPv6. For any
                // other version ip keeps its null or empty value, IPAddress.Parse fails, and the
                // failure goes through Error.
                if (ip == null || ip.Length == 0)
                {
                    if (AIPVersion == TIdIPVersion.Id_IPv4)
                        ip = string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 755702521));
                    else if (AIPVersion == TIdIPVersion.Id_IPv6)
                        ip = string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 562834860));
                }
                // Parsing and binding share one try, so a malformed address and a bind failure are
                // reported the same way.
                System.Net.IPEndPoint sa = new System.Net.IPEndPoint(System.Net.IPAddress.Parse(ip), APort);
                ASocket.Bind(sa);
                return;
            }
            catch (Exception E1)
            {
                Elrevia.Delphi.Units.System.LastException = E1;
                ex = E1;
            }
            throw Torrerix.Intraweb.Units.InStackDotNet.Error(ex);
        }

        /// <summary>
        /// Raw method implementation
        /// </summary>
        public override void Connect(
            [System.Runtime.InteropServices.In]System.Net.Sockets.Socket ASocket,
            [System.Runtime.InteropServices.In]string AIP,
            [System.Runtime.InteropServices.In]int APort,
            [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValueAttribute(TIdIPVersion.Id_IPv4)]TIdIPVersion AIPVersion  /* = Id_IPv4*/
            )
        {
            Exception ex = null;
            try
            {
                {
                    // AIP must be a literal address, because IPAddress.Parse does no name lookup.
                    System.Net.IPEndPoint sa = new System.Net.IPEndPoint(System.Net.IPAddress.Parse(AIP), APort);
                    ASocket.Connect(sa);
                    return;
                }
            }
            catch (Exception E1)
            {
                Elrevia.Delphi.Units.System.LastException = E1;
                ex = E1;
            }
            throw Torrerix.Intraweb.Units.InStackDotNet.Error(ex);
        }

        /// <summary>
        /// Raw method implementation
        /// </summary>
        public override void Disconnect(
            System.Net.Sockets.Socket ASocket
            )
        {
            Exception ex = null;
            try
            {
                // The close call is wrapped like the others, so a failure here also comes out
                // through Error.
                ASocket.Close();
                return;
            }
            catch (Exception E1)
            {
                Elrevia.Delphi.Units.System.LastException = E1;
                ex = E1;
            }
            throw Torrerix.Intraweb.Units.InStackDotNet.Error(ex);
        }

        /// <summary>
        /// Raw method implementation
        /// </summary>
        public override void GetPeerName(
            System.Net.Sockets.Socket ASocket,
            ref string VIP,
            ref int VPort
            )
        {
            Exception ex = null;
            try
            {
                System.Net.EndPoint sa = ASocket.RemoteEndPoint;
                // The endpoint is cast to IPEndPoint. A null or non-IP endpoint makes the cast or
                // member access throw, and that is wrapped by Error.
                VIP = ((System.Net.IPEndPoint)(object)sa).Address.ToString();
                VPort = ((System.Net.IPEndPoint)(object)sa).Port;
                return;
            }
            catch (Exception E1)
            {
                Elrevia.Delphi.Units.System.LastException = E1;
                ex = E1;
            }
            throw Torrerix.Intraweb.Units.InStackDotNet.Error(ex);
        }

        /// <summary>
        /// Raw method implementation
        /// </summary>
        public override void GetSocketName(
            System.Net.Sockets.Socket ASocket,
            ref string VIP,
            ref int VPort
            )
        {
            Exception ex = null;
            try
            {
                // The local endpoint is read only when the socket is connected or the caller
                // passed a non-empty VIP. For example, with an unconnected socket and VIP = "" the
                // method returns and VIP and VPort keep their incoming values.
                if (ASocket.Connected || (VIP != null && VIP.Length != 0))
                {
                    System.Net.EndPoint sa = ASocket.LocalEndPoint;
                    VIP = ((System.Net.IPEndPoint)(object)sa).Address.ToString();
                    VPort = ((System.Net.IPEndPoint)(object)sa).Port;
                }
                return;
            }
            catch (Exception E1)
            {
                Elrevia.Delphi.Units.System.LastException = E1;
                ex = E1;
            }
            throw Torrerix.Intraweb.Units.InStackDotNet.Error(ex);
        }

        /// <summary>
        /// Raw method implementation
        /// </summary>
        public override System.Net.Sockets.Socket NewSocketHandle(
            [System.Runtime.InteropServices.In]System.Net.Sockets.SocketType ASocketType,
            [System.Runtime.InteropServices.In]System.Net.Sockets.ProtocolType AProtocol,
            [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValueAttribute(TIdIPVersion.Id_IPv4)]TIdIPVersion AIPVersion,
            [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValueAttribute(false)]bool AOverlapped   /* = False*/
            )
        {
            System.Net.Sockets.Socket result;
            Exception ex = null;
            try
            {
                // Maps the IP-version enum to the .NET address family. Any other value throws
                // EInException inside the try, so the catch routes it through Error too.
                switch (AIPVersion)
                {
                    case TIdIPVersion.Id_IPv4:
                        result = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, ASocketType, AProtocol);
                        return result;
                    case TIdIPVersion.Id_IPv6:
                        result = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetworkV6, ASocketType, AProtocol);
                        return result;
                    default:
                        throw new EInException(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1560480789)));
                }
            }
            catch (Exception E1)
            {
                Elrevia.Delphi.Units.System.LastException = E1;
                ex = E1;
            }
            throw Torrerix.Intraweb.Units.InStackDotNet.Error(ex);
        }

        /// <summary>
        /// Raw method implementation
        /// </summary>
        public override int Receive(
            System.Net.Sockets.Socket ASocket,
            ref byte[] VBuffer
            )
        {
            int result;
            Exception ex = null;
            try
            {
                // Fills VBuffer from the start up to its full length and returns the number of
                // bytes actually received. A null buffer gives a requested size of 0. VBuffer
                // itself is not reassigned.
                result = ASocket.Receive(VBuffer, VBuffer == null ? 0 : VBuffer.Length, System.Net.Sockets.SocketFlags.None);
                return result;
            }
            catch (Exception E1)
            {
                Elrevia.Delphi.Units.System.LastException = E1;
                ex = E1;
            }
            throw Torrerix.Intraweb.Units.InStackDotNet.Error(ex);
        }

        /// <summary>
        /// Raw method implementation
        /// </summary>
        public override int Send(
            System.Net.Sockets.Socket ASocket,
            [System.Runtime.InteropServices.In]byte[] ABuffer,
            [System.Runtime.InteropServices.DefaultParameterValueAttribute(0)]int AOffset,
            [System.Runtime.InteropServices.DefaultParameterValueAttribute(-1)]int ASize
            )
        {
            // A size of -1 means everything from AOffset to the end of the buffer. For example, a
            // 100-byte buffer with offset 10 sends 90 bytes. The checked subtraction runs before
            // the try, so an overflow there propagates without passing through Error.
            if (ASize == -1)
            {
                if (ABuffer == null)
                    ASize = checked(0 - AOffset);
                else
                    ASize = checked(ABuffer.Length - AOffset);
            }
            {
                try
                {
                    // Returns the count the socket reports as sent.
                    return ASocket.Send(ABuffer, AOffset, ASize, System.Net.Sockets.SocketFlags.None);
                }
                catch (Exception E1)
                {
                    Elrevia.Delphi.Units.System.LastException = E1;
                    throw Torrerix.Intraweb.Units.InStackDotNet.Error(E1);
                }
            }
        }

        /// <summary>
        /// Raw method implementation
        /// </summary>
        public override int ReceiveFrom(
            System.Net.Sockets.Socket ASocket,
            ref byte[] VBuffer,
            ref string VIP,
            ref int VPort,
            [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValueAttribute(TIdIPVersion.Id_IPv4)]TIdIPVersion AIPVersion  /* = Id_IPv4*/
            )
        {
            int result = 0;
            Exception ex = null;
            // A placeholder endpoint of Any:0 that ReceiveFrom overwrites with the sender's
            // address through the ref argument.
            System.Net.EndPoint sa = new System.Net.IPEndPoint(System.Net.IPAddress.Any, 0);
            try
            {
                try
                {
                    result = ASocket.ReceiveFrom(VBuffer, System.Net.Sockets.SocketFlags.None, ref sa);
                }
                catch (Exception E1)
                {
                    Elrevia.Delphi.Units.System.LastException = E1;
                    ex = E1;
                    // The wrapped exception is thrown from inside the inner catch, so VIP and
                    // VPort are left untouched on failure, while the finally below still runs.
                    throw Torrerix.Intraweb.Units.InStackDotNet.Error(ex);
                }
                // sa now holds the sender's endpoint, and its address and port are copied out to
                // the caller.
                VIP = (sa as System.Net.IPEndPoint).Address.ToString();
                VPort = (sa as System.Net.IPEndPoint).Port;
            }
            finally { Elrevia.Delphi.TObjectHelper.Free(sa); }
            return result;
        }

        /// <summary>
        /// Raw method implementation
        /// </summary>
        public override int SendTo(
            System.Net.Sockets.Socket ASocket,
            [System.Runtime.InteropServices.In]byte[] ABuffer,
            [System.Runtime.InteropServices.In]int AOffset,
            [System.Runtime.InteropServices.In]string AIP,
            [System.Runtime.InteropServices.In]int APort,
            [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValueAttribute(TIdIPVersion.Id_IPv4)]TIdIPVersion AIPVersion  /* = Id_IPv4*/
            )
        {
            int result = 0;
            System.Net.EndPoint sa;
            // The target endpoint is built before the try, so a malformed AIP propagates straight
            // from IPAddress.Parse, without Error and without reaching the finally.
            sa = new System.Net.IPEndPoint(System.Net.IPAddress.Parse(AIP), APort);
            try
            {
                try
                {
                    // Sends from AOffset to the end of the buffer. For example, a 50-byte buffer
                    // with offset 20 sends 30 bytes. A null buffer gives a length of 0 minus
                    // AOffset.
                    result = ASocket.SendTo(ABuffer, AOffset, checked((ABuffer == null ? 0 : ABuffer.Length) - AOffset), System.Net.Sockets.SocketFlags.None, sa);
                }
                catch (Exception E1)
                {
                    Elrevia.Delphi.Units.System.LastException = E1;
                    throw Torrerix.Intraweb.Units.InStackDotNet.Error(E1);
                }
            }
            finally { Elrevia.Delphi.TObjectHelper.Free(sa); }
            return result;
        }

        /// <summary>
        /// Raw method implementation
        /// </summary>
        public override ushort HostToNetwork(
            ushort AValue
            )
        {
            // IPAddress only offers signed overloads, so the value is cast to short and back. On a
            // little-endian host 0x1234 becomes 0x3412, and on a big-endian host it is unchanged.
            ushort result = (ushort)System.Net.IPAddress.HostToNetworkOrder((short)AValue);
            return result;
        }

        /// <summary>
        /// Raw method implementation
        /// </summary>
        public override ushort NetworkToHost(
            ushort AValue
            )
        {
            ushort result = (ushort)System.Net.IPAddress.NetworkToHostOrder((short)AValue);
            return result;
        }

        /// <summary>
        /// Raw method implementation
        /// </summary>
        public override uint HostToNetwork(
            uint AValue
            )
        {
            // Uses the same signed round trip through int for 32-bit values.
            uint result = (uint)System.Net.IPAddress.HostToNetworkOrder((int)AValue);
            return result;
        }

        /// <summary>
        /// Raw method implementation
        /// </summary>
        public override uint NetworkToHost(
            uint AValue
            )
        {
            uint result = (uint)System.Net.IPAddress.NetworkToHostOrder((int)AValue);
            return result;
        }

        /// <summary>
        /// Raw method implementation
        /// </summary>
        public override System.Int64 HostToNetwork(
            System.Int64 AValue
            )
        {
            // The 64-bit overload is already signed, so no cast is needed.
            System.Int64 result = System.Net.IPAddress.HostToNetworkOrder(AValue);
            return result;
        }

        /// <summary>
        /// Raw method implementation
        /// </summary>
        public override System.Int64 NetworkToHost(
            System.Int64 AValue
            )
        {
            System.Int64 result = System.Net.IPAddress.NetworkToHostOrder(AValue);
            return result;
        }

        /// <summary>
        /// Raw method implementation
        /// </summary>
        public override string HostByAddress(
            [System.Runtime.InteropServices.In]string AAddress,
            [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValueAttribute(TIdIPVersion.Id_IPv4)]TIdIPVersion AIPVersion  /* = Id_IPv4*/
            )
        {
            string result;
            Exception ex = null;
            try
            {
                // A reverse DNS lookup that returns only the host name. AIPVersion is not passed
                // on.
                result = System.Net.Dns.GetHostByAddress(AAddress).HostName;
                return result;
            }
            catch (Exception E1)
            {
                Elrevia.Delphi.Units.System.LastException = E1;
                ex = E1;
            }
            throw Torrerix.Intraweb.Units.InStackDotNet.Error(ex);
        }

        /// <summary>
        /// Raw method implementation
        /// </summary>
        public override void Listen(
            System.Net.Sockets.Socket ASocket,
            int ABackLog
            )
        {
            Exception ex = null;
            try
            {
                ASocket.Listen(ABackLog);
                return;
            }
            catch (Exception E1)
            {
                Elrevia.Delphi.Units.System.LastException = E1;
                ex = E1;
            }
            throw Torrerix.Intraweb.Units.InStackDotNet.Error(ex);
        }

        /// <summary>
        /// Raw method implementation
        /// </summary>
        public override System.Net.Sockets.Socket Accept(
            System.Net.Sockets.Socket ASocket,
            ref string VIP,
            ref int VPort,
            [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValueAttribute(TIdIPVersion.Id_IPv4)]TIdIPVersion AIPVersion  /* = Id_IPv4*/
            )
        {
            System.Net.Sockets.Socket result;
            Exception ex = null;
            try
            {
                // The new socket's remote address and port are filled in through GetPeerName. An
                // exception from GetPeerName arrives here already passed through Error and goes
                // through Error once more.
                result = ASocket.Accept();
                GetPeerName(result, ref VIP, ref VPort);
                return result;
            }
            catch (Exception E1)
            {
                Elrevia.Delphi.Units.System.LastException = E1;
                ex = E1;
            }
            throw Torrerix.Intraweb.Units.InStackDotNet.Error(ex);
        }

        /// <summary>
        /// Raw method implementation
        /// </summary>
        public override void GetSocketOption(
            System.Net.Sockets.Socket ASocket,
            System.Net.Sockets.SocketOptionLevel ALevel,
            System.Net.Sockets.SocketOptionName AOptName,
            out int AOptVal
            )
        {
            // The option value returned as object is cast to int. There is no try here, so a
            // failure or a non-int option value raises the .NET exception directly.
            AOptVal = (int)ASocket.GetSocketOption(ALevel, AOptName);
        }

        /// <summary>
        /// Raw method implementation
        /// </summary>
        public override void SetSocketOption(
            System.Net.Sockets.Socket ASocket,
            System.Net.Sockets.SocketOptionLevel ALevel,
            System.Net.Sockets.SocketOptionName AOptName,
            int AOptVal
            )
        {
            // Like GetSocketOption, this has no wrapping, so .NET exceptions reach the caller
            // unchanged.
            ASocket.SetSocketOption(ALevel, AOptName, AOptVal);
        }

        /// <summary>
        /// Raw method implementation
        /// </summary>
        public override bool SupportsIPv6()
        {
            // Reports the runtime's static IPv6 support flag rather than anything about a
            // particular socket.
            bool result = System.Net.Sockets.Socket.SupportsIPv6;
            return result;
        }

        /// <summary>
        /// Class-reference object for TInStackDotNet, linked to TInStack's class info as its
        /// parent.
        /// </summary>
        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class InStackDotNetClass : TInStack._InStack
        {
            public static TInStackDotNet.InStackDotNetClass ClassInstance;
            public InStackDotNetClass()
            {
                FInstanceTypeHandle = typeof(TInStackDotNet).TypeHandle;
                FClassParent = TInStack._InStack._Instance;
            } // InStackDotNetClass

            /// <summary>
            /// Creates the single ClassInstance, then forces TInStackDotNet's static setup and,
            /// through that, the InStackDotNet unit's setup.
            /// </summary>
            static InStackDotNetClass()
            {
                ClassInstance = new TInStackDotNet.InStackDotNetClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TInStackDotNet).TypeHandle);
            }

            /// <summary>
            /// Only a parameterless factory is provided, matching the one constructor
            /// TInStackDotNet declares.
            /// </summary>
            public override object CreateInstance()
            {
                object result = new TInStackDotNet();
                return result;
            }
        } // InStackDotNetClass

    } // TInStackDotNet
} // Torrerix.Intraweb
