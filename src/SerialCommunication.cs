using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using RE434Manager.Logic;
using RE434Manager.Logic.Communication;
using RE434Manager.Logic.Security;
using RE434Manager.Properties;


namespace RE434Manager
{
    /// <summary>
    /// Method responsible for handling incoming transmission.
    /// </summary>
    /// <param name="transmission">Received transmission.</param>
    public delegate void TransmissionEvent(Transmission transmission);

    /// <summary>
    /// Method responsible for handling incoming KeeLoq remote device (in SpacePlus configuration only).
    /// </summary>
    /// <param name="remoteDevice">Incoming remote device.</param>
    public delegate void KeeloqEvent(RemoteDevice remoteDevice);

    /// <summary>
    /// Method responsible for handling incoming transmission.
    /// </summary>
    /// <param name="buffer">Incoming transmission in raw form.</param>
    public delegate void DataReceivedEvent(List<byte> buffer);


    /// <summary>
    /// Klasa zapewniająca komunikację z receiverem.
    /// </summary>
    public class SerialCommunication : IDisposable
    {
        #region Fields

        /// <summary>
        /// Maximum age, in Common.TickCount units, of a partly received frame. Older bytes are
        /// dropped when new data arrives.
        /// </summary>
        private readonly int rxTimeout = 100;
        private readonly int txDelay;
        private readonly int rxToTxDelay;
        private readonly byte initByte = 0xC0;
        private readonly byte confirmByte = 0xF0;

        private long nextAllowedTx;
        private List<byte> rxBuffer;
        private long lastReceivedTransmission;
        private long lastConfirmedTransmission;
        private ReceiverMode currentMode;
        /// <summary>
        /// Set during SwitchMode. Incoming bytes are still collected but not parsed or cleared, so
        /// the mode reply stays in rxBuffer.
        /// </summary>
        private bool suspendReceive;

        #endregion Fields


        #region Constructors

        /// <summary>
        /// Tworzy instancję klasy <see cref="SerialCommunication"/>.
        /// </summary>
        /// <param name="serialPort">Komunikacyjne okno szeregowe.</param>
        public SerialCommunication(SerialPort serialPort)
        {
            SerialPort = serialPort;
            serialPort.WriteTimeout = 5000;
            serialPort.ReadTimeout = 5000;
            currentMode = ReceiverMode.Daimonion;
            rxBuffer = new List<byte>();

            // Subscribed before opening so early data is caught. A failed open does not throw
            // here.
            serialPort.DataReceived += new SerialDataReceivedEventHandler(OnDataReceived);

            // Mono never raises DataReceived, so there a background thread polls the port.
            if (Type.GetType("Mono.Runtime") != null)
            {
                new Thread(PollPort) { IsBackground = true }.Start();
            }

            InitializePort();
        }

        #endregion Constructors


        #region Events

        /// <summary>
        /// Occurs when full transmission has been parsed.
        /// </summary>
        public event TransmissionEvent TransmissionReceived;

        /// <summary>
        /// Occurs when KeeLoq remote device has been received.
        /// </summary>
        public event KeeloqEvent KeeloqReceived;

        /// <summary>
        /// Occurs when some data have been received.
        /// </summary>
        public event DataReceivedEvent DataReceived;

        #endregion Events


        #region Properties

        /// <summary>
        /// Gets or sets the serial port.
        /// </summary>
        /// <value>The serial port.</value>
        public SerialPort SerialPort { get; set; }

        /// <summary>
        /// Gets the current communications mode (Daimonion or SpacePlus).
        /// </summary>
        /// <value>The current communications mode.</value>
        public ReceiverMode CurrentReceiverMode
        {
            get
            {
                return currentMode;
            }
        }

        #endregion Properties


        #region Methods

        /// <summary>
        /// Handles data received event from serial port.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void OnDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            nextAllowedTx = Common.TickCount + rxToTxDelay;

            // Bytes older than rxTimeout, measured from the frame's first chunk, are dropped and
            // timing restarts.
            if (Common.TickCount > lastReceivedTransmission + rxTimeout)
            {
                rxBuffer.Clear();
                lastReceivedTransmission = Common.TickCount;
            }

            while (SerialPort.BytesToRead > 0)
            {
                // The line carries bit-inverted bytes. A frame may span several events, so bytes
                // accumulate until a check below matches.
                rxBuffer.Add(Invert((byte)SerialPort.ReadByte()));
            }

            if (suspendReceive)
            {
                return;
            }

            // Must run before VerifyTransmission. In Daimonion mode a buffer starting with
            // confirmByte fails the initByte check and is cleared.
            if (TransmissionConfirmed())
            {
                lastConfirmedTransmission = Common.TickCount;
            }

            if (VerifyTransmission())
            {
                // we need to separate the last command in buffer 
                // because the last command was encrypted on the device
                List<byte> lastCommand = rxBuffer.GetRange(3, rxBuffer[2] - 1);
                rxBuffer.RemoveRange(3, rxBuffer[2] - 1);
                DecodeTransmission(lastCommand);
                rxBuffer.InsertRange(3, lastCommand);

                InterpretTransmission();
            }

            // No checksum is checked here. The buffer is cleared whether or not anyone listens.
            if (IsKeeloqDevice())
            {
                if (KeeloqReceived != null)
                {
                    var transmittedDevice = new RemoteDevice(rxBuffer.ToArray());

                    if (transmittedDevice.SpacePlus)
                    {
                        KeeloqReceived(transmittedDevice);
                    }
                }

                rxBuffer.Clear();
            }
        }

        /// <summary>
        /// Stands in for DataReceived under Mono: every 5 ms, while the port is open, hands
        /// arrived bytes to OnDataReceived. Errors from a port closed meanwhile are ignored.
        /// </summary>
        private void PollPort()
        {
            while (true)
            {
                try
                {
                    if (SerialPort.IsOpen && SerialPort.BytesToRead > 0)
                    {
                        OnDataReceived(SerialPort, null);
                    }
                }
                catch
                {
                }
                Thread.Sleep(5);
            }
        }

        /// <summary>
        /// Matches only in SpacePlus mode: initByte, initByte, length 8, then 8 bytes. A wrong
        /// leading byte clears the buffer.
        /// </summary>
        private bool IsKeeloqDevice()
        {
            if (currentMode == ReceiverMode.Keeloq)
            {
                if ((rxBuffer.Count > 0 && rxBuffer[0] != initByte) || (rxBuffer.Count > 1 && rxBuffer[1] != initByte))
                {
                    rxBuffer.Clear();
                    return false;
                }

                if (rxBuffer.Count == 8 + 3 && rxBuffer[2] == 8)
                {
                    return true;
                }
            }

            return false;
        }

        private bool TransmissionConfirmed()
        {
            return (rxBuffer.Count >= 2 && rxBuffer[0] == confirmByte && rxBuffer[1] == confirmByte);
        }

        /// <summary>
        /// Decodes received transmission.
        /// </summary>
        /// <param name="buffer">Raw transmission.</param>
        private void DecodeTransmission(List<byte> buffer)
        {
            byte[] bytes = buffer.ToArray();

            Cipher.Decrypt(bytes);

            buffer.Clear();
            buffer.AddRange(bytes);
        }

        /// <summary>
        /// Encodes transmission that it could be sent.
        /// </summary>
        /// <param name="buffer">Raw transmission.</param>
        private void EncodeTransmission(List<byte> buffer)
        {
            byte[] bytes = buffer.ToArray();

            Cipher.Encrypt(bytes);

            buffer.Clear();
            buffer.AddRange(bytes);
        }

        /// <summary>
        /// Verifies the received transmission.
        /// </summary>
        /// <returns>
        /// <c>true</c> if transmission has been verified correctly; 
        /// <c>false</c> otherwise.
        /// </returns>
        private bool VerifyTransmission()
        {
            // Always false in SpacePlus mode. A wrong header byte clears the buffer as soon as it
            // arrives.
            if (currentMode == ReceiverMode.Daimonion)
            {
                if ((rxBuffer.Count > 0 && rxBuffer[0] != initByte) || (rxBuffer.Count > 1 && rxBuffer[1] != initByte))
                {
                    rxBuffer.Clear();
                    return false;
                }

                // Complete when the length byte equals Count-3 and Count is a multiple of 4. Until
                // then the bytes stay buffered.
                if (rxBuffer.Count > 2 && rxBuffer[2] == rxBuffer.Count - 3 && rxBuffer.Count % 4 == 0)
                {
                    // The checksum is an 8-bit wrapping sum of the payload, excluding the header,
                    // the length byte and the checksum itself. Example: payload 0x80, 0x90 sums to
                    // 0x110, stored as 0x10.
                    byte crc = 0;
                    for (int i = 3; i < rxBuffer.Count - 1; i++)
                    {
                        crc += rxBuffer[i];
                    }

                    return crc == rxBuffer[rxBuffer.Count - 1];
                }
            }

            return false;
        }

        /// <summary>
        /// Interprets validated transmission and fires <see cref="E:TransmissionReceived"/> event.
        /// </summary>
        private void InterpretTransmission()
        {
            if (TransmissionReceived != null)
            {
                TransmissionReceived(new Transmission(rxBuffer));
            }

            rxBuffer.Clear();
        }

        /// <summary>
        /// Inicjalizuje komunikacyjne okno szeregowe.
        /// </summary>
        /// <returns>Wartość <c>true</c> jeśli okno zostało zainicjalizowane poprawnie; wartość <c>false</c> w przeciwnym wypadku.</returns>
        public bool InitializePort()
        {
            if (SerialPort != null && !SerialPort.IsOpen)
            {
                try
                {
                    SerialPort.Open();
                    return SerialPort.IsOpen;
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                return SerialPort != null && SerialPort.IsOpen;
            }
        }

        /// <summary>
        /// Sends test transmission to verify connection.
        /// </summary>
        public void SendTestTransmission()
        {
            if (InitializePort())
            {
                List<byte> buffer = new List<byte>();

                buffer.Add(initByte);
                // Laid out like a SendBytes frame with three zero bytes, so the checksum over
                // indices 2–4 is 0.
                buffer.Add(4); // test byte
                buffer.Add(0);
                buffer.Add(0);
                buffer.Add(0);
                buffer.Add(GetCRC(buffer.ToArray(), 2, 3));

                WriteToPort(buffer.ToArray());
            }
            else
            {
                throw new Exception(Resources.MessageCannotInitializePort);
            }
        }

        /// <summary>
        /// Sends bytes to serial port.
        /// </summary>
        /// <param name="buffer">Bytes to be sent.</param>
        private void SendBytes(List<byte> buffer)
        {
            // Order matters: the checksum covers only the payload, then the length byte (payload
            // plus checksum) and initByte are prepended. Example: payload 0x05 becomes C0 02 05
            // 05.
            buffer.Add(GetCRC(buffer.ToArray(), 0, buffer.Count));
            buffer.Insert(0, (byte)buffer.Count);
            buffer.Insert(0, initByte);

            if (InitializePort())
            {
                WriteToPort(buffer.ToArray());
            }
            else
            {
                throw new Exception(Resources.MessageCannotInitializePort);
            }
        }

        /// <summary>
        /// Sends bytes to serial port.
        /// </summary>
        /// <param name="buffer">Bytes to be sent.</param>
        private void SendBytes(params byte[] buffer)
        {
            SendBytes(new List<byte>(buffer));
        }

        /// <summary>
        /// Returns checksum of specified buffer.
        /// </summary>
        /// <param name="table">Buffer containing bytes to be checksummed.</param>
        /// <param name="startIndex">Index of first byte to start with.</param>
        /// <param name="count">Number of bytes to be used in calculation.</param>
        /// <returns>Checksum of the specified bytes.</returns>
        private byte GetCRC(byte[] table, int startIndex, int count)
        {
            byte crc = 0;
            for (int i = startIndex; i < startIndex + count; i++)
            {
                crc += table[i];
            }

            return crc;
        }

        /// <summary>
        /// Inverts bits in passed byte.
        /// </summary>
        /// <param name="b">Byte to be inverted.</param>
        /// <returns>Inverted byte.</returns>
        private byte Invert(byte b)
        {
            // Complements each bit and reverses their order, e.g. 0x01 becomes 0x7F. It is its own
            // inverse, so sending and receiving share it.
            byte inverted = 0x0;

            for (int i = 0; i < 8; i++)
            {
                if ((b & (0x1 << i)) == 0)
                {
                    inverted |= (byte)(0x80 >> i);
                }
            }

            return inverted;
        }

        /// <summary>
        /// Prints the buffer.
        /// </summary>
        private void PrintBuffer()
        {
            if (DataReceived != null)
            {
                DataReceived(rxBuffer);
            }
        }

        /// <summary>
        /// Writes bytes to serial port and inverts them before transmission.
        /// </summary>
        /// <param name="buffer">Bytes to be sent.</param>
        private void WriteToPort(params byte[] buffer)
        {
            if (InitializePort())
            {
                // Waits until nextAllowedTx while pumping UI messages. Each received chunk pushes
                // the deadline by rxToTxDelay.
                while (Common.TickCount < nextAllowedTx)
                {
                    Common.DoEvents();
                    Thread.Sleep(5);
                }

                List<byte> inverted = new List<byte>();
                foreach (byte b in buffer)
                {
                    inverted.Add(Invert(b));
                }

                SerialPort.Write(inverted.ToArray(), 0, inverted.Count);
                nextAllowedTx = Common.TickCount + txDelay;
            }
            else
            {
                throw new Exception(Resources.MessageCannotInitializePort);
            }
        }

        /// <summary>
        /// Sends command to device.
        /// </summary>
        /// <param name="commandType">Command type.</param>
        /// <param name="bytes">Command arguments.</param>
        public void SendCommand(CommandType commandType, params byte[] bytes)
        {
            // Calling with no arguments yields an empty array, not null, and still sends a padded
            // 8-byte block. Only an explicit null sends the bare type byte.
            if (bytes != null)
            {
                List<byte> bytesToSend = new List<byte>();
                bytesToSend.Add((byte)commandType);
                bytesToSend.AddRange(bytes);

                // Command type plus arguments are zero-padded to a multiple of 8 before
                // encryption. Example: 4 bytes get 4 zeros, 8 get none, 9 get 7.
                int missingBytes = bytesToSend.Count % 8;
                if (missingBytes != 0)
                {
                    missingBytes = 8 - missingBytes;
                }

                while (missingBytes-- > 0)
                {
                    bytesToSend.Add(0);
                }

                // These two command types travel unencrypted, and all others are encrypted.
                switch (commandType)
                {
                    case CommandType.SetEncryptionCode:
                    case CommandType.UnlockPairDevices:
                        break;

                    default:
                        EncodeTransmission(bytesToSend);
                        break;
                }

                // The type is then prepended in plain ahead of the padded block.
                bytesToSend.Insert(0, (byte)commandType);

                SendBytes(bytesToSend.ToArray());
            }
            else
            {
                SendBytes((byte)commandType);
            }
        }

        /// <summary>
        /// Wysyła żądanie zmiany trybu odbiornika.
        /// </summary>
        /// <param name="mode">Tryb odbiornika.</param>
        /// <returns>Wartość <c>true</c> jeśli tryb został zmieniony poprawnie; wartość <c>false</c> w przeciwnym wypadku.</returns>
        public bool SwitchMode(ReceiverMode mode)
        {
            if (InitializePort())
            {
                // Receive is suspended and stale input dropped so that rxBuffer holds only the
                // reply to the mode request.
                suspendReceive = true;
                try
                {
                    SerialPort.DiscardInBuffer();
                    rxBuffer.Clear();

                    switch (mode)
                    {
                        case ReceiverMode.Keeloq:
                            WriteToPort(0xCF, 0x08);
                            break;

                        case ReceiverMode.Daimonion:
                            WriteToPort(0xCF, 0x00);
                            break;

                        default:
                            break;
                    }
                }
                catch
                {
                    // A failed write must not leave the receive suspended for good.
                    suspendReceive = false;
                    throw;
                }

                // Gives the receive event, which runs on another thread, time to collect the
                // reply.
                Thread.Sleep(100);

                // Success needs exactly two bytes with confirmByte first. The mode changes only on
                // success, and receive resumes on every path.
                if (rxBuffer.Count == 2 && rxBuffer[0] == confirmByte)
                {
                    currentMode = mode;
                    lastConfirmedTransmission = Common.TickCount;
                    suspendReceive = false;
                    return true;
                }
                else
                {
                    suspendReceive = false;
                    return false;
                }
            }
            else
            {
                suspendReceive = false;
                return false;
            }
        }

        /// <summary>
        /// Zwalnia wszystkie zasoby używane przez ten obiekt.
        /// </summary>
        public void Dispose()
        {
            try
            {
                // A new delegate instance still removes the handler, as delegates compare by
                // target and method.
                SerialPort.DataReceived -= new SerialDataReceivedEventHandler(OnDataReceived);
                if (SerialPort.IsOpen)
                    SerialPort.Close();

                SerialPort.Dispose();
            }
            catch // don't care about any exceptions occured
            {
            }
        }

        #endregion Methods
    }
}
