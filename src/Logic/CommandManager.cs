/*
 * Drives a serial-connected receiver by request and reply. Each public operation sends one command
 * through SerialCommunication, then reads the reply that the comm event handlers left in the
 * shared receivedTransmission field. Sending goes through SendCommandWithRetriesNoDialog, which
 * puts an incremented transmission key from the current project in front of the payload, clears
 * the reply, sends, and polls until a matching reply arrives or time runs out;
 * SendCommandWithRetries wraps it with Busy and a yes/no retry dialog. Unsolicited event
 * transmissions go to DeviceEvent instead of being taken as replies, and remotes captured in
 * Keeloq mode feed LearnDevices. ReadDeviceStatus and WritesDeviceStatus chain many commands to
 * sync a DeviceConfiguration, moving only the access groups and device list whose checksums
 * differ. Calls must not overlap, since every command reads the same reply field.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using RE434Manager.Logic.AccessControl;
using RE434Manager.Logic.Communication;
using RE434Manager.Logic.ProjectManagement;
using RE434Manager.Properties;

namespace RE434Manager.Logic
{
	public class CommandManager
	{
		public delegate void BoolDelegate(bool value);

		public delegate void DeviceEventDelegate(RemoteDeviceEvent devEvent);

		/// <summary>
		/// Carries the event plus the lowest and highest event ids the device reports as stored,
		/// taken from the event frame in CheckTransmission.
		/// </summary>
		public delegate void DeviceEventReceivedDelegate(RemoteDeviceEvent devEvent, uint lowestStoredEventId, uint highestStoredEventId);

		public delegate void VoidDelegate();

		/// <summary>
		/// Base wait, in milliseconds, that WaitTimeout gives each try for its reply.
		/// </summary>
		private readonly int receiveTimeout = 500;

		/// <summary>
		/// Extra milliseconds added only for GetDevicesChecksum, so each of its tries waits 2500 ms
		/// in total.
		/// </summary>
		private readonly int receiveTimeoutChecksum = 2000;

		/// <summary>
		/// Default number of sends per command before the command counts as failed; each retry also
		/// moves the transmission key.
		/// </summary>
		private const int AllowedTries = 5;

		/// <summary>
		/// Returned by GetMasterDeviceIndex when there is no port or the read fails; it equals
		/// ushort.MaxValue.
		/// </summary>
		public static ushort ErrorIndex = 65535;

		public static ushort EventCacheSize = 256;

		/// <summary>
		/// Window in milliseconds within which LearnDevices needs a second, differently encrypted
		/// transmission of the same serial after the first.
		/// </summary>
		public static uint LearnDeviceTimeout = 5000;

		/// <summary>
		/// When above zero, LearnDevices turns each confirmed remote into this many generated
		/// remotes instead of adding the remote itself.
		/// </summary>
		private int learnRandomRemoteCount;

		private bool busy;

		/// <summary>
		/// Cancel request polled by GetAllDevices, WritesDeviceStatus and RetrieveMissingEvents;
		/// each resets it to false when it stops, so one request cancels one loop.
		/// </summary>
		private bool breakCurrentOperation;

		private SerialCommunication comm;

		/// <summary>
		/// Learning session length in milliseconds; LearnDevices restarts it after each real remote
		/// it adds.
		/// </summary>
		private readonly int LearnDevicesTimeout = 60000;

		/// <summary>
		/// Last reply seen. SendCommandWithRetriesNoDialog clears it before each send, and the
		/// command methods read it right after, so it links the comm callbacks to the command code.
		/// </summary>
		private Transmission receivedTransmission;

		/// <summary>
		/// Received transmissions, only ever appended to; the newest entry is what the next
		/// transmission is compared with.
		/// </summary>
		private List<Transmission> previousTransmissions = new List<Transmission>();

		/// <summary>
		/// Set by comm_KeeloqReceived; the LearnDevices loop reads it and resets it to null.
		/// </summary>
		private RemoteDevice receivedRemoteDevice;

		/// <summary>
		/// Keeps the LearnDevices loop running; CancelLearnDevice clears it.
		/// </summary>
		private bool LearnDeviceMode;

		public bool BreakCurrentOperation
		{
			get
			{
				return breakCurrentOperation;
			}
			set
			{
				breakCurrentOperation = value;
			}
		}

		/// <summary>
		/// True while a dialog-backed command or RetrieveMissingEvents runs; every set raises
		/// BusyChanged, even when the value does not change.
		/// </summary>
		public bool Busy
		{
			get
			{
				return busy;
			}
			private set
			{
				busy = value;
				if (BusyChanged != null)
				{
					BusyChanged(busy);
				}
			}
		}

		public ushort? devicesChekcsume { get; set; }

		public ushort? devicesChekcsum { get; set; }

		public event DeviceEventReceivedDelegate DeviceEvent;

		public event BoolDelegate BusyChanged;

		public event MainForm.StringDelegate ProgressReportEvent;

		private void OnProgressReport(string text)
		{
			if (ProgressReportEvent != null)
			{
				ProgressReportEvent(text);
			}
		}

		/// <summary>
		/// A null comm is allowed: no handlers are attached and most command methods return their
		/// empty or failure value. The result of the first switch to Daimonion is ignored.
		/// </summary>
		public CommandManager(SerialCommunication comm)
		{
			this.comm = comm;
			if (comm != null)
			{
				comm.TransmissionReceived += comm_TransmissionReceived;
				comm.KeeloqReceived += comm_KeeloqReceived;
				comm.DataReceived += comm_DataReceived;
			}
			SwitchMode(ReceiverMode.Daimonion);
		}

		/// <summary>
		/// Logs the raw bytes as decimal values, each followed by a space; for example, bytes 1 and
		/// 255 give "Received bytes: 1 255 ".
		/// </summary>
		private void comm_DataReceived(List<byte> bytes)
		{
			StringBuilder stringBuilder = new StringBuilder("Received bytes: ");
			foreach (byte b in bytes)
			{
				stringBuilder.Append(b + " ");
			}
			OnProgressReport(stringBuilder.ToString());
		}

		private void comm_KeeloqReceived(RemoteDevice device)
		{
			receivedRemoteDevice = device;
		}

		/// <summary>
		/// Event transmissions arrive unsolicited, so they are handed to DeviceEvent and
		/// receivedTransmission gets back the reply it held, which keeps an event from being taken
		/// as the reply to a pending command. A transmission equal to the last one in the history
		/// is not raised again.
		/// </summary>
		private void comm_TransmissionReceived(Transmission transmission)
		{
			Transmission reply = receivedTransmission;
			receivedTransmission = transmission;
			if (previousTransmissions.Count == 0 || !receivedTransmission.Equals(previousTransmissions[previousTransmissions.Count - 1]))
			{
				if (CheckTransmission(transmission))
				{
					previousTransmissions.Add(receivedTransmission);
					receivedTransmission = reply;
				}
			}
			// Every transmission, event or not, is appended so the next one is compared against
			// it.
			previousTransmissions.Add(transmission);
		}

		private bool CheckTransmission(Transmission t)
		{
			if (t.Command == CommandType.Event)
			{
				// The raw frame carries the lowest stored event id at offset 4 and the highest at
				// offset 8.
				OnDeviceEvent(t.DeviceEvent, Common.ToUInt32(t.ReceivedBytes, 4), Common.ToUInt32(t.ReceivedBytes, 8));
				return true;
			}
			return false;
		}

		private void OnDeviceEvent(RemoteDeviceEvent deviceEvent, uint lowestStoredEventId, uint highestStoredEventId)
		{
			if (DeviceEvent != null)
			{
				DeviceEvent(deviceEvent, lowestStoredEventId, highestStoredEventId);
			}
		}

		private bool SwitchMode(ReceiverMode mode)
		{
			return comm != null && comm.SwitchMode(mode);
		}

		/// <summary>
		/// Polls every millisecond until a reply with expectedCommand arrives or time runs out,
		/// calling Common.DoEvents between checks. It never throws, so callers tell success from
		/// receivedTransmission.
		/// </summary>
		private void WaitTimeout(CommandType expectedCommand)
		{
			long deadline = Common.TickCount + receiveTimeout;
			// GetDevicesChecksum waits 500 + 2000 = 2500 ms; every other command waits 500 ms.
			if (expectedCommand == CommandType.GetDevicesChecksum)
			{
				deadline += receiveTimeoutChecksum;
			}
			while (Common.TickCount < deadline && (receivedTransmission == null || receivedTransmission.Command != expectedCommand))
			{
				Common.DoEvents();
				Thread.Sleep(1);
			}
		}

		/// <summary>
		/// Throws a plain Exception that carries the device-not-responding resource message.
		/// </summary>
		private void TimeoutException()
		{
			throw new Exception(Resources.MessageDeviceNotResponding);
		}

		private bool SendCommandWithRetriesNoDialog(CommandType command, params byte[] bytes)
		{
			return SendCommandWithRetriesNoDialog(command, AllowedTries, bytes);
		}

		/// <summary>
		/// Opens the port, then sends up to tries times, each with a fresh key in front of the
		/// payload, and returns true as soon as a reply passes the test for that command. No dialog
		/// is shown and Busy is not changed here; progress text reports the outcome.
		/// </summary>
		private bool SendCommandWithRetriesNoDialog(CommandType command, int tries = AllowedTries, params byte[] bytes)
		{
			OnProgressReport(Resources.MessageSendingCommand + " " + CommandNames.GetCommandName(command));
			if (!comm.InitializePort())
			{
				OnProgressReport(Resources.MessageCannotInitializePort);
				return false;
			}
			for (int i = 0; i < tries; i++)
			{
				// The key moves by 1 on the first try and by 10 on each retry; from 100, a
				// five-try failure sends 101, 111, 121, 131 and 141. The new key stays in the
				// project even when the command fails.
				if (i > 0)
				{
					ProjectManager.CurrentProject.DeviceConfiguration.TransmissionKey += 10;
				}
				else
				{
					ProjectManager.CurrentProject.DeviceConfiguration.TransmissionKey++;
				}
				List<byte> list = new List<byte>(bytes);
				list.InsertRange(0, Common.GetBytes(ProjectManager.CurrentProject.DeviceConfiguration.TransmissionKey));
				// Cleared so a reply left over from an earlier command cannot count as this one's
				// answer.
				receivedTransmission = null;
				comm.SendCommand(command, list.ToArray());
				WaitTimeout(command);
				// Device reads succeed on any reply that carries a RemoteDevice; the reply's
				// command code is not compared.
				if (command == CommandType.GetDevice || command == CommandType.Get2Devices)
				{
					if (receivedTransmission != null && receivedTransmission.RemoteDevice != null)
					{
						OnProgressReport(string.Format(Resources.MessageCommandSuccesfull, CommandNames.GetCommandName(command)));
						return true;
					}
				}
				else if (command == CommandType.GetEventById)
				{
					// Any reply ends the tries here and the result is whether it holds an event,
					// so an eventless answer returns false with no retry and no progress message.
					if (receivedTransmission != null)
					{
						return receivedTransmission.DeviceEvent != null;
					}
				}
				else if (receivedTransmission != null && receivedTransmission.Command == command)
				{
					OnProgressReport(string.Format(Resources.MessageCommandSuccesfull, CommandNames.GetCommandName(command)));
					return true;
				}
			}
			OnProgressReport(string.Format(Resources.MessageCommandFailedWithRetries, CommandNames.GetCommandName(command), tries));
			return false;
		}

		private bool SendCommandWithRetries(CommandType command, params byte[] bytes)
		{
			return SendCommandWithRetries(command, AllowedTries, bytes);
		}

		/// <summary>
		/// Repeats whole rounds of retries while the user answers Yes, so it returns false only
		/// after a No. Busy stays true the whole time, dialog included.
		/// </summary>
		private bool SendCommandWithRetries(CommandType command, int retries = AllowedTries, params byte[] bytes)
		{
			Busy = true;
			bool success;
			bool retry = false;
			do
			{
				success = SendCommandWithRetriesNoDialog(command, retries, bytes);
				if (!success)
				{
					retry = System.Windows.Forms.MessageBox.Show(string.Format("Komenda {0} nie udana. Czy sprobować ponownie?", CommandNames.GetCommandName(command)), "Wysyłanie komendy nie udane", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes;
				}
			}
			while (!success && retry);
			Busy = false;
			return success;
		}

		public MemoryStatus GetMemoryStatus(bool enableDialog = true)
		{
			if (comm == null)
			{
				return null;
			}
			if (enableDialog)
			{
				// The send result is ignored here; the reply's command code is checked below
				// instead.
				SendCommandWithRetries(CommandType.GetMemoryStatus);
			}
			else
			{
				SendCommandWithRetriesNoDialog(CommandType.GetMemoryStatus);
			}
			if (receivedTransmission != null)
			{
				if (receivedTransmission.Command == CommandType.GetMemoryStatus)
				{
					return receivedTransmission.MemoryStatus;
				}
				return null;
			}
			return null;
		}

		public List<RemoteDevice> GetDeviceByIndex(int deviceIndex)
		{
			List<RemoteDevice> list = new List<RemoteDevice>();
			if (comm == null)
			{
				return list;
			}
			// The index is sent big-endian in two bytes; 300 goes out as 1 and 44. The list holds
			// one device or none, and receivedTransmission is cleared before returning.
			SendCommandWithRetries(CommandType.GetDevice, (byte)(deviceIndex >> 8), (byte)deviceIndex);
			if (receivedTransmission != null && receivedTransmission.Command == CommandType.GetDevice && receivedTransmission.RemoteDevice != null)
			{
				list.Add(receivedTransmission.RemoteDevice);
			}
			receivedTransmission = null;
			return list;
		}

		/// <summary>
		/// Reads the device count, then fetches devices one index at a time. The first index that
		/// returns no device stops reading, and a cancel returns what was read so far. A device
		/// already in the list, by RemoteDevice equality, counts as a duplicate and is skipped, so
		/// the result can be shorter than the count.
		/// </summary>
		public List<RemoteDevice> GetAllDevices()
		{
			long startTime = Common.TickCount;
			int duplicateCount = 0;
			List<RemoteDevice> list = new List<RemoteDevice>();
			if (comm != null)
			{
				MemoryStatus memoryStatus = GetMemoryStatus();
				if (memoryStatus != null)
				{
					for (int i = 0; i < memoryStatus.DeviceCount; i++)
					{
						if (breakCurrentOperation)
						{
							breakCurrentOperation = false;
							return list;
						}
						List<RemoteDevice> devices = GetDeviceByIndex(i);
						if (devices.Count == 1)
						{
							if (!list.Contains(devices[0]))
							{
								// The index the device was read from becomes its stored
								// DeviceIndex.
								devices[0].DeviceIndex = (ushort)i;
								list.Add(devices[0]);
								OnProgressReport(string.Format(Resources.MessageReceiveDeviceProgress, i, memoryStatus.DeviceCount));
							}
							else
							{
								duplicateCount++;
							}
						}
						else
						{
							OnProgressReport(string.Format(Resources.MessageGetDeviceFailed, i));
							break;
						}
					}
				}
				// Execution pauses on a count mismatch only when a debugger is attached; otherwise
				// the partial list is returned.
				if (memoryStatus != null && memoryStatus.DeviceCount != list.Count && System.Diagnostics.Debugger.IsAttached)
				{
					System.Diagnostics.Debugger.Break();
				}
			}
			long elapsedTime = Common.TickCount - startTime;
			// Elapsed time is reported in whole seconds; 2999 ms reports 2.
			OnProgressReport(string.Format(Resources.MessageGotDevices, list.Count, elapsedTime / 1000));
			return list;
		}

		public bool EraseMemory()
		{
			if (comm == null)
			{
				return false;
			}
			return SendCommandWithRetries(CommandType.ClearMemory);
		}

		public bool RemoveDevice(RemoteDevice device)
		{
			if (comm == null)
			{
				return false;
			}
			// The serial is sent big-endian, most significant byte first; success comes from the
			// reply's DeviceRemoved flag, not from the send result.
			SendCommandWithRetries(CommandType.RemoveDevice, (byte)(device.SerialNumber >> 24), (byte)(device.SerialNumber >> 16), (byte)(device.SerialNumber >> 8), (byte)device.SerialNumber);
			return receivedTransmission != null && receivedTransmission.DeviceRemoved;
		}

		public void RunRelay(params Relay[] relays)
		{
			if (comm != null)
			{
				byte relayMask = 0;
				foreach (Relay relay in relays)
				{
					// Each relay is ORed into the mask, so repeating a relay changes nothing; with
					// no relays the mask is 0 and the command is still sent.
					relayMask = (byte)(relayMask | (uint)relay);
				}
				SendCommandWithRetries(CommandType.RunRelay, relayMask);
			}
		}

		/// <summary>
		/// Bits 0 to 3 pick Relay1 to Relay4, and higher bits are dropped; 5 selects Relay1 and
		/// Relay3.
		/// </summary>
		public void RunRelay(int relayMask)
		{
			List<Relay> list = new List<Relay>();
			if ((relayMask & 1) != 0)
			{
				list.Add(Relay.Relay1);
			}
			if ((relayMask & 2) != 0)
			{
				list.Add(Relay.Relay2);
			}
			if ((relayMask & 4) != 0)
			{
				list.Add(Relay.Relay3);
			}
			if ((relayMask & 8) != 0)
			{
				list.Add(Relay.Relay4);
			}
			RunRelay(list.ToArray());
		}

		public RelayConfig GetRelayConfig()
		{
			if (comm == null)
			{
				return null;
			}
			// The send result is ignored; any reply present supplies the config.
			SendCommandWithRetries(CommandType.GetRelayConfig);
			if (receivedTransmission != null)
			{
				return receivedTransmission.RelayConfig;
			}
			return null;
		}

		public bool SetRelayConfig(RelayConfig config)
		{
			if (comm == null)
			{
				return false;
			}
			return SendCommandWithRetries(CommandType.StoreRelayConfig, config.ConfigBytes);
		}

		public bool AddDevice(RemoteDevice device)
		{
			if (comm == null)
			{
				return false;
			}
			return SendCommandWithRetries(CommandType.StoreDevice, device.ToByteArray());
		}

		public ushort? GetDevicesChecksum()
		{
			if (comm == null)
			{
				return null;
			}
			if (SendCommandWithRetries(CommandType.GetDevicesChecksum))
			{
				// The checksum is the ushort at offset 4 of the reply frame.
				return Common.ToUInt16(receivedTransmission.ReceivedBytes, 4);
			}
			return null;
		}

		public IEnumerable<byte> GetAccessDataChecksum()
		{
			if (comm == null)
			{
				return null;
			}
			if (SendCommandWithRetries(CommandType.GetAccessDataChecksum))
			{
				// The 16 bytes after the 4-byte header are compared per group in
				// GetDifferentAccessGroups, and only groups that differ are transferred.
				return receivedTransmission.ReceivedBytes.Skip(4).Take(16).ToArray();
			}
			return null;
		}

		/// <summary>
		/// Reads settings in a fixed order: firmware, memory status, relays, extra config byte,
		/// master index, changed access groups, and then the device list, but only when its
		/// checksum or count differs from the stored one. A failed firmware read aborts everything.
		/// A failed access-group, checksum or device-list read returns false, the groups read
		/// before it already replaced.
		/// </summary>
		public bool ReadDeviceStatus(DeviceConfiguration deviceStatus)
		{
			int firmwareVersion = GetFirmwareVersion();
			if (firmwareVersion != -1)
			{
				OnProgressReport(Resources.MessageReadingDeviceSettings);
				MemoryStatus memoryStatus = GetMemoryStatus();
				RelayConfig relayConfig = GetRelayConfig();
				byte? additionalConfigByte = GetAdditionalConfigByte();
				// The extra config byte is stored at once and stays stored even when later steps
				// fail.
				if (additionalConfigByte.HasValue)
				{
					deviceStatus.AdditionalDeviceConfig = additionalConfigByte.Value;
				}
				if (memoryStatus != null && relayConfig != null)
				{
					// A failed read stores ErrorIndex as the master index.
					ushort masterDeviceIndex = GetMasterDeviceIndex();
					deviceStatus.MasterDeviceIndex = masterDeviceIndex;
					deviceStatus.RelayConfig.ConfigBytes = relayConfig.ConfigBytes;
					IEnumerable<byte> accessDataChecksum = GetAccessDataChecksum();
					foreach (int groupIndex in deviceStatus.GetDifferentAccessGroups(accessDataChecksum))
					{
						AccessGroup accessGroup = GetAccessGroupData(groupIndex);
						if (accessGroup == null)
						{
							OnProgressReport(Resources.MessageGetMemoryStatusFailed);
							return false;
						}
						deviceStatus.AccessGroups[groupIndex] = accessGroup;
					}
					ushort? devicesChecksum = GetDevicesChecksum();
					if (devicesChecksum.HasValue)
					{
						// The full list is read again when either the checksum or the device count
						// changed; a read that returns fewer devices than the count fails the
						// whole update.
						if (deviceStatus.DevicesChecksum != devicesChecksum.Value || deviceStatus.MemoryStatus.DeviceCount != memoryStatus.DeviceCount)
						{
							OnProgressReport(Resources.MessageDeviceListChanged);
							List<RemoteDevice> allDevices = GetAllDevices();
							if (allDevices.Count == memoryStatus.DeviceCount)
							{
								deviceStatus.SubstituteUserList(allDevices);
								// The master is looked up again among the remotes just read.
								deviceStatus.MasterDeviceIndex = masterDeviceIndex;
								OnProgressReport(Resources.MessageDeviceListChangedSuccess);
								deviceStatus.MemoryStatus = memoryStatus;
								deviceStatus.FirmwareVersion = firmwareVersion;
								return true;
							}
							OnProgressReport(Resources.MessageGetDeviceListFailed);
							return false;
						}
					}
					else
					{
						OnProgressReport(Resources.MessageGetDeviceListFailed);
						return false;
					}
					OnProgressReport(Resources.MessageDeviceListUpToDate);
					// Memory status and firmware version are saved only on the two success paths.
					deviceStatus.MemoryStatus = memoryStatus;
					deviceStatus.FirmwareVersion = firmwareVersion;
					return true;
				}
			}
			OnProgressReport(Resources.MessageGetMemoryStatusFailed);
			return false;
		}

		/// <summary>
		/// Pushes relay config, extra config byte, changed access groups and, when needed, the
		/// device list to the device. Relay config is sent both before and after reading memory
		/// status. Failed relay, config-byte, access-group and master-index writes do not change
		/// the result; only memory status, checksum, erase and device writes decide it.
		/// </summary>
		public bool WritesDeviceStatus(DeviceConfiguration deviceStatus)
		{
			SetRelayConfig(deviceStatus.RelayConfig);
			OnProgressReport(Resources.MessageWritingToDevice);
			MemoryStatus memoryStatus = GetMemoryStatus();
			SetRelayConfig(deviceStatus.RelayConfig);
			SetAdditionalConfigByte(deviceStatus.AdditionalDeviceConfig);
			if (memoryStatus != null)
			{
				IEnumerable<byte> accessDataChecksum = GetAccessDataChecksum();
				foreach (int groupIndex in deviceStatus.GetDifferentAccessGroups(accessDataChecksum))
				{
					SetAccessGroupData(groupIndex, deviceStatus.AccessGroups[groupIndex]);
				}
				ushort? devicesChecksum = GetDevicesChecksum();
				if (devicesChecksum.HasValue)
				{
					// A changed list is rewritten from scratch: memory is erased, then each user's
					// remote is stored in list order.
					if (deviceStatus.DevicesChecksum != devicesChecksum.Value || deviceStatus.MemoryStatus.DeviceCount != memoryStatus.DeviceCount)
					{
						OnProgressReport(Resources.MessageDeviceListChanged);
						if (!EraseMemory())
						{
							return false;
						}
						int remoteCount = deviceStatus.Users.Count;
						ushort deviceIndex = 0;
						foreach (RemoteDeviceUser user in deviceStatus.Users)
						{
							// Cancelling here returns false with memory already erased and only
							// part of the list written.
							if (breakCurrentOperation)
							{
								breakCurrentOperation = false;
								return false;
							}
							if (!AddDevice(user.RemoteDevice))
							{
								return false;
							}
							user.RemoteDevice.Modified = false;
							// Indexes follow the order of the StoreDevice calls, starting at 0.
							user.RemoteDevice.DeviceIndex = deviceIndex;
							remoteCount--;
							deviceIndex++;
							OnProgressReport($"Pozostało {remoteCount} pilotów");
						}
						// The master index is written after all remotes are stored, and its result
						// is not checked.
						SetMasterDeviceIndex(deviceStatus.MasterDeviceIndex);
						OnProgressReport(Resources.MessageWritingToDeviceFinished);
						return true;
					}
				}
				else
				{
					OnProgressReport(Resources.MessageGetDeviceListFailed);
					return false;
				}
				OnProgressReport(Resources.MessageDeviceListUpToDate);
				return true;
			}
			OnProgressReport(Resources.MessageGetMemoryStatusFailed);
			return false;
		}

		public bool SetMasterDeviceIndex(ushort index)
		{
			if (comm == null)
			{
				return false;
			}
			// Sent big-endian in two bytes, as in GetDeviceByIndex.
			return SendCommandWithRetries(CommandType.SetMasterIndex, (byte)(index >> 8), (byte)index);
		}

		public ushort GetMasterDeviceIndex()
		{
			if (comm == null)
			{
				return ErrorIndex;
			}
			if (SendCommandWithRetries(CommandType.GetMasterIndex))
			{
				return receivedTransmission.MasterDeviceIndex;
			}
			return ErrorIndex;
		}

		public int GetFirmwareVersion()
		{
			if (comm == null)
			{
				return -1;
			}
			SendCommandWithRetries(CommandType.GetFirmwareVersion);
			if (receivedTransmission != null && receivedTransmission.Command == CommandType.GetFirmwareVersion)
			{
				// The version is the uint at offset 4, cast to int; -1 means there was no port or
				// no matching reply.
				OnProgressReport(string.Format(Resources.MessageFirmwareVersion, Common.ToUInt32(receivedTransmission.ReceivedBytes, 4)));
				return (int)Common.ToUInt32(receivedTransmission.ReceivedBytes, 4);
			}
			return -1;
		}

		/// <summary>
		/// Switches the receiver to Keeloq, collects remotes until the deadline, a cancel or
		/// maxDeviceCount, then switches back to Daimonion. Each switch is tried up to 15 times; if
		/// Keeloq is never reached, nothing is learned, but the switch back is still tried.
		/// </summary>
		public List<RemoteDevice> LearnDevices(int maxDeviceCount = int.MaxValue)
		{
			List<RemoteDevice> list = new List<RemoteDevice>();
			RemoteDevice device = null;
			long tickLRCFirstSeen = 0;
			if (comm != null)
			{
				long deadline = Common.TickCount + LearnDevicesTimeout;
				receivedRemoteDevice = null;
				int switchTries = 15;
				while (switchTries-- > 0 && comm.CurrentReceiverMode != ReceiverMode.Keeloq)
				{
					comm.SwitchMode(ReceiverMode.Keeloq);
				}
				LearnDeviceMode = true;
				if (comm.CurrentReceiverMode == ReceiverMode.Keeloq)
				{
					while (Common.TickCount < deadline && LearnDeviceMode && list.Count < maxDeviceCount)
					{
						if (receivedRemoteDevice != null)
						{
							// A remote is accepted on a second transmission with the same serial
							// and a different encrypted part within LearnDeviceTimeout of the
							// first. If first seen at 10000 ms, a match at 14000 passes (14000 -
							// 5000 = 9000 <= 10000); one at 16000 fails and becomes the new first
							// sighting.
							if (device != null && device.SerialNumber == receivedRemoteDevice.SerialNumber && device.EncryptedPart != receivedRemoteDevice.EncryptedPart && Common.TickCount - LearnDeviceTimeout <= tickLRCFirstSeen)
							{
								if (!list.Contains(receivedRemoteDevice))
								{
									if (learnRandomRemoteCount > 0)
									{
										// Generated serials add 0 to 99999 to the received serial,
										// and this path does not extend the deadline.
										// maxDeviceCount is checked only by the loop, so one batch
										// can take the list past it.
										Random random = new Random();
										for (int i = 0; i < learnRandomRemoteCount; i++)
										{
											RemoteDevice remoteDevice = new RemoteDevice();
											remoteDevice.SerialNumber = (uint)(receivedRemoteDevice.SerialNumber + random.Next(100000));
											remoteDevice.EncryptedPart = receivedRemoteDevice.EncryptedPart;
											remoteDevice.RelayConf = receivedRemoteDevice.RelayConf;
											list.Add(remoteDevice);
											OnProgressReport(string.Format(Resources.MessageLearntRemote, remoteDevice.SerialNumber));
										}
										device = null;
									}
									else
									{
										OnProgressReport(string.Format(Resources.MessageLearntRemote, receivedRemoteDevice.SerialNumber));
										list.Add(receivedRemoteDevice);
										// Each remote learned here restarts the full session
										// window.
										deadline = Common.TickCount + LearnDevicesTimeout;
										device = null;
									}
								}
								else
								{
									// device is not reset here, so more presses of that remote
									// within the window are reported again.
									OnProgressReport(string.Format(Resources.MessageLearntRemotePresent, receivedRemoteDevice.SerialNumber));
								}
							}
							else
							{
								device = receivedRemoteDevice;
								tickLRCFirstSeen = Common.TickCount;
								OnProgressReport(string.Format(Resources.MessageLearnDeviceFirstTransmission, receivedRemoteDevice.SerialNumber));
							}
							receivedRemoteDevice = null;
						}
						// Application.DoEvents lets UI messages run, so a UI call to
						// CancelLearnDevice can end the loop.
						System.Windows.Forms.Application.DoEvents();
						Thread.Sleep(5);
					}
				}
				switchTries = 15;
				while (switchTries-- > 0 && comm.CurrentReceiverMode != ReceiverMode.Daimonion)
				{
					comm.SwitchMode(ReceiverMode.Daimonion);
				}
			}
			LearnDeviceMode = false;
			return list;
		}

		public void CancelLearnDevice()
		{
			LearnDeviceMode = false;
		}

		/// <summary>
		/// Closes the port, applies the configured port name and 5000 ms read and write timeouts,
		/// then reopens it. Unlike most methods, this needs a non-null comm.
		/// </summary>
		public void InitializeComPort()
		{
			comm.SerialPort.Close();
			comm.SerialPort.PortName = ApplicationConfig.Instance.ComPort;
			comm.SerialPort.WriteTimeout = 5000;
			comm.SerialPort.ReadTimeout = 5000;
			comm.InitializePort();
		}

		private byte? GetAdditionalConfigByte()
		{
			if (comm == null)
			{
				return null;
			}
			if (SendCommandWithRetries(CommandType.GetAdditionalConfig))
			{
				return receivedTransmission.AdditionalConfigByte;
			}
			return null;
		}

		public bool SetAdditionalConfigByte(byte data)
		{
			if (comm == null)
			{
				return false;
			}
			return SendCommandWithRetries(CommandType.SetAdditionalConfig, data);
		}

		public bool SetTime()
		{
			// The clock is sent as seconds, minutes, hours, weekday (0 = Sunday), day, month and
			// two-digit year, all fields from one reading of DateTime.Now.
			DateTime now = DateTime.Now;
			byte[] bytes = new byte[7]
			{
				(byte)now.Second,
				(byte)now.Minute,
				(byte)now.Hour,
				(byte)now.DayOfWeek,
				(byte)now.Day,
				(byte)now.Month,
				(byte)(now.Year % 100)
			};
			if (comm == null)
			{
				return false;
			}
			return SendCommandWithRetries(CommandType.SetTime, bytes);
		}

		public DateTime? GetTime()
		{
			if (comm == null)
			{
				return null;
			}
			if (SendCommandWithRetries(CommandType.GetTime))
			{
				return receivedTransmission.DeviceTime;
			}
			return null;
		}

		/// <summary>
		/// The byte at offset 4 carries the sign: values from 32 up are positive, so 37 gives 5,
		/// and values below 32 are negated, so 3 gives -3. Returns 0 when there is no port or the
		/// read fails.
		/// </summary>
		public int GetCalibration()
		{
			if (comm == null)
			{
				return 0;
			}
			if (SendCommandWithRetries(CommandType.GetCalibration))
			{
				if (receivedTransmission.ReceivedBytes[4] >= 32)
				{
					return receivedTransmission.ReceivedBytes[4] - 32;
				}
				return -receivedTransmission.ReceivedBytes[4];
			}
			return 0;
		}

		public bool SetCalibration(int calibration)
		{
			if (comm == null)
			{
				return false;
			}
			// Only the low byte of calibration is sent, so -3 goes out as 253.
			return SendCommandWithRetries(CommandType.SetCalibration, (byte)calibration);
		}

		public bool PairDevices(byte[] pinCode, uint[] cipherCode)
		{
			if (comm == null)
			{
				return false;
			}
			// The pin unlock gets one try and its result is ignored; only the cipher command
			// decides the result.
			SendCommandWithRetriesNoDialog(CommandType.UnlockPairDevices, 1, pinCode);
			List<byte> list = new List<byte>();
			foreach (uint value in cipherCode)
			{
				// Each cipher word becomes bytes through Common.GetBytes, in array order, all in
				// one payload sent with one try.
				list.AddRange(Common.GetBytes(value));
			}
			return SendCommandWithRetriesNoDialog(CommandType.SetEncryptionCode, 1, list.ToArray());
		}

		/// <summary>
		/// Reads one stored event by its slot number; returns null when the command fails or the
		/// reply carries no event.
		/// </summary>
		private RemoteDeviceEvent GetEvent(uint eventMemorySlot, bool enableDialog = true)
		{
			bool sent = !enableDialog ? SendCommandWithRetriesNoDialog(CommandType.GetEventById, Common.GetBytes(eventMemorySlot)) : SendCommandWithRetries(CommandType.GetEventById, Common.GetBytes(eventMemorySlot));
			if (sent)
			{
				return receivedTransmission.DeviceEvent;
			}
			return null;
		}

		/// <summary>
		/// Requests every slot listed in the project's MissingEvents and skips slots that yield no
		/// event. A cancel returns null, not the partial list. Dialog-backed sends also set Busy,
		/// so BusyChanged can report false between slots.
		/// </summary>
		public List<RemoteDeviceEvent> RetrieveMissingEvents(bool enableDialog = true)
		{
			if (comm == null)
			{
				return null;
			}
			Busy = true;
			List<RemoteDeviceEvent> list = new List<RemoteDeviceEvent>();
			foreach (uint missingEvent in ProjectManager.CurrentProject.MissingEvents)
			{
				if (breakCurrentOperation)
				{
					breakCurrentOperation = false;
					Busy = false;
					return null;
				}
				RemoteDeviceEvent deviceEvent = GetEvent(missingEvent, enableDialog);
				if (deviceEvent != null)
				{
					list.Add(deviceEvent);
				}
			}
			Busy = false;
			return list;
		}

		/// <summary>
		/// The count comes from the reply's parsed AccessGroupCount; this method does not check
		/// comm.
		/// </summary>
		internal int? GetGroupCount()
		{
			if (SendCommandWithRetries(CommandType.GetAccessGroupAndRangeCount))
			{
				return receivedTransmission.AccessGroupCount;
			}
			return null;
		}

		/// <summary>
		/// Takes the range count from byte 5 of the count reply and the group header from the group
		/// reply, then asks for ranges four per request. Each reply adds ranges from offsets 4, 9,
		/// 14 and 19, so a count of 10 sends start indexes 0, 4 and 8. Any failed request returns
		/// null.
		/// </summary>
		public AccessGroup GetAccessGroupData(int groupIndex)
		{
			if (comm == null)
			{
				return null;
			}
			int rangeCount;
			if (SendCommandWithRetries(CommandType.GetAccessGroupAndRangeCount))
			{
				rangeCount = receivedTransmission.ReceivedBytes[5];
			}
			else
			{
				return null;
			}
			if (SendCommandWithRetries(CommandType.GetAccessGroupData, (byte)groupIndex))
			{
				AccessGroup accessGroup = new AccessGroup(Common.GetRange(receivedTransmission.ReceivedBytes, 4, 18));
				// The display name uses the one-based number, so group index 0 gets number 1.
				accessGroup.Name = "Grupa " + (groupIndex + 1);
				for (int i = 0; i < rangeCount; i += 4)
				{
					if (SendCommandWithRetries(CommandType.GetAccessRange, (byte)groupIndex, (byte)i))
					{
						accessGroup.AddAccessRange(Common.GetRange(receivedTransmission.ReceivedBytes, 4, 8));
						accessGroup.AddAccessRange(Common.GetRange(receivedTransmission.ReceivedBytes, 9, 13));
						accessGroup.AddAccessRange(Common.GetRange(receivedTransmission.ReceivedBytes, 14, 18));
						accessGroup.AddAccessRange(Common.GetRange(receivedTransmission.ReceivedBytes, 19, 23));
						continue;
					}
					return null;
				}
				return accessGroup;
			}
			return null;
		}

		/// <summary>
		/// Sends the group header with its index in front, then the ranges in batches of three.
		/// Each batch starts with the group index and the zero-based index of its last range; with
		/// 7 ranges, batches go after ranges 3, 6 and 7 with index bytes 2, 5 and 6. A group with
		/// no ranges sends only the header.
		/// </summary>
		public bool SetAccessGroupData(int groupIndex, AccessGroup group)
		{
			if (comm == null)
			{
				return false;
			}
			List<byte> list = group.ToBytes();
			list.Insert(0, (byte)groupIndex);
			if (SendCommandWithRetries(CommandType.SetAccessGroupData, list.ToArray()))
			{
				int rangeNumber = 0;
				list.Clear();
				foreach (AccessRange accessRange in group.AccessRanges)
				{
					list.AddRange(accessRange.ToBytes());
					bool isLastRange = ++rangeNumber == group.AccessRanges.Count;
					if (rangeNumber % 3 == 0 || isLastRange)
					{
						list.Insert(0, (byte)(rangeNumber - 1));
						list.Insert(0, (byte)groupIndex);
						bool result = SendCommandWithRetries(CommandType.SetAccessRange, list.ToArray());
						list.Clear();
						// The first failed batch stops the rest and returns false.
						if (!result)
						{
							return false;
						}
					}
				}
			}
			else
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Uses the retry dialog and does not check comm.
		/// </summary>
		public bool ClearEventMemory()
		{
			return SendCommandWithRetries(CommandType.ClearEventLog);
		}

		/// <summary>
		/// Old and new pin go in one payload, old first, sent with the default five tries and no
		/// dialog. A nonzero byte at offset 4 of the reply means the device accepted the change.
		/// </summary>
		public bool SetPinCode(byte[] oldPincode, byte[] newPinCode)
		{
			List<byte> list = new List<byte>();
			list.AddRange(oldPincode);
			list.AddRange(newPinCode);
			if (SendCommandWithRetriesNoDialog(CommandType.SetPinCode, list.ToArray()))
			{
				return receivedTransmission.ReceivedBytes[4] != 0;
			}
			return false;
		}
	}
}
