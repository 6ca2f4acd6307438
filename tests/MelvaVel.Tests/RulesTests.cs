/*
 * Checks the decisions the jobs rest on by feeding them literal values: whether an adapter needs
 * new firmware, which firmware kind and files belong to it, the firmware's size and checksum,
 * access-point mode, and how the adapter list is ordered and de-duplicated. Only the list test
 * touches shared state, the DeviceInfoProvider instance, which it empties before and after.
 */
using System.Linq;
using CalteRio.Define;
using CalteRio.Info;
using CalteRio.Utility;
using MelvaVel.Define;
using Xunit;

namespace MelvaVel.Tests
{
    /// <summary>
    /// The rules the jobs rest on: which adapters get an update, which firmware they get, AP mode, list order.
    /// </summary>
    public class RulesTests
    {
        [Fact]
        public void IsFwUpdate_ComparesWithTheShippedVersionAndChecksum()
        {
            // A cleaner of kind 3 gets an update at 1_0_5 but not at 1_0_7, so the shipped cleaner
            // version lies above 1_0_5 and not above 1_0_7. Kind 2 gets none even at 0_0_1.
            Assert.True(Util.IsFwUpdate("cleaner", "3", "1_0_5", "2", "2"));
            Assert.False(Util.IsFwUpdate("cleaner", "3", "1_0_7", "2", "2"));
            Assert.False(Util.IsFwUpdate("cleaner", "2", "0_0_1", "2", "2"));
            // STMicro wireless: same version, but the adapter holds other firmware
            Assert.True(Util.IsFwUpdate("aircon", "2", "1_4_2", "2", "2", "1200"));
            Assert.False(Util.IsFwUpdate("aircon", "2", "1_4_2", "2", "2", "3345"));
            // GainSpan PV1 adapters at 2.0.0 or later go back to the shipped PV1 firmware
            Assert.True(Util.IsFwUpdate("aircon", "0", "2_0_1", "1", "1"));
            Assert.False(Util.IsFwUpdate("aircon", "0", "3_1_2", "2", "2"));
            // Empty protocol versions still allow an update, while null ones, checked below, do
            // not.
            Assert.True(Util.IsFwUpdate("Floor Heater", "1", "1_1_0", "", ""));
            // no version counts as 9.9.9; no kind or protocol versions is no update
            Assert.False(Util.IsFwUpdate("aircon", "3", "", "2", "2"));
            Assert.False(Util.IsFwUpdate("aircon", "0", "2_0_1", null, null));
            Assert.False(Util.IsFwUpdate("aircon", null, "3_1_2", "2", "2"));
        }

        [Fact]
        public void LocalFirmware_KindFilesSizeAndChecksum()
        {
            Assert.Equal(FirmwareKind.GainspanProtocolVersion2, LocalFirmware.GetFirmwareKind("aircon", "0", "2", "0"));
            Assert.Equal(FirmwareKind.STMicroWaterHeaterWireless, LocalFirmware.GetFirmwareKind("Water Heater", "2"));
            Assert.Equal(FirmwareKind.MarvellCommonAdapter, LocalFirmware.GetFirmwareKind("common_adp", "3"));
            Assert.Equal(FirmwareKind.Unknown, LocalFirmware.GetFirmwareKind("cleaner", "1"));

            var gainspan = LocalFirmware.GetFirmwareData(FirmwareKind.GainspanProtocolVersion1);
            Assert.Equal(new[] { "gs_pv1_app1-1_9_6.bin", "gs_pv1_app2-1_9_6.bin", "gs_wfw_rel.bin" }, gainspan.Select(f => f.FileName));
            Assert.All(gainspan, f => Assert.Equal(78, f.BinaryData.Length));
            Assert.Null(LocalFirmware.GetFirmwareData(FirmwareKind.Unknown));

            var image = LocalFirmware.GetFirmwareData(FirmwareKind.STMicroAirconWireless)[0].BinaryData;
            Assert.Equal(image.Length, LocalFirmware.GetFirmwareSize("aircon", "2"));
            Assert.Equal((image.Take(image.Length - 14).Sum(b => b) & 0xffff).ToString(), LocalFirmware.GetFirmwareChecksum("aircon", "2"));
            // -1 for the size and null for the checksum both mean no shipped firmware for that
            // kind.
            Assert.Equal(-1, LocalFirmware.GetFirmwareSize("aircon", "3"));
            Assert.Null(LocalFirmware.GetFirmwareChecksum("aircon", "1"));
        }

        [Fact]
        public void IsAccessPointMode_ByModeOrByAddress()
        {
            // In these cases adp_mode ap is enough, run never counts, and ap_run counts only at
            // 192.168.127.1.
            Assert.True(new DeviceInfo { adp_mode = "ap", ipAddress = "127.0.0.2" }.IsAccessPointMode());
            Assert.False(new DeviceInfo { adp_mode = "run", ipAddress = "192.168.127.1" }.IsAccessPointMode());
            Assert.True(new DeviceInfo { adp_mode = "ap_run", ipAddress = "192.168.127.1" }.IsAccessPointMode());
            Assert.False(new DeviceInfo { adp_mode = "ap_run", ipAddress = "127.0.0.2" }.IsAccessPointMode());
            Assert.True(new DeviceInfo { adp_kind = "0", ipAddress = "192.168.3.1" }.IsAccessPointMode());
            Assert.False(new DeviceInfo { adp_kind = "1", ipAddress = "192.168.3.1" }.IsAccessPointMode());
        }

        [Fact]
        public void DeviceInfoProvider_OrdersByKindThenAddressAndReplacesTheSameAdapter()
        {
            // Instance is one object for the whole process, so the list is emptied first to start
            // from zero entries.
            DeviceInfoProvider provider = DeviceInfoProvider.Instance;
            provider.ClearList();
            bool lastWasNew = true;
            // lastWasNew holds the flag of the latest event only, so after the duplicate add it
            // must be false.
            provider.UpdatedDeviceList += (s, e) => lastWasNew = e.IsAddedNew;
            foreach (var (type, ip) in new[] { ("cleaner", "127.0.0.5"), ("aircon", "127.0.0.10"), ("Water Heater", "127.0.0.7"), ("aircon", "127.0.0.9"), ("other", "127.0.0.1") })
            {
                provider.AddList(new DeviceInfo { type = type, ipAddress = ip });
            }
            // Same type and address as the fourth entry: it replaces that entry, so the list stays
            // at five entries and index 1 now has the name again.
            provider.AddList(new DeviceInfo { type = "aircon", ipAddress = "127.0.0.9", name = "again" });

            Assert.False(lastWasNew);
            // Water Heater comes before aircon, cleaner and other, and addresses compare as
            // numbers, so .9 precedes .10.
            Assert.Equal(new[] { "127.0.0.7", "127.0.0.9", "127.0.0.10", "127.0.0.5", "127.0.0.1" }, provider.GetList().Select(d => d.ipAddress));
            Assert.Equal("again", provider.GetList()[1].name);
            provider.ClearList();
            Ui.ForgetListListeners();
        }
    }
}
