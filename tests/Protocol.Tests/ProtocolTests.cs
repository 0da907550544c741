/*
 * Round-trip tests for the vessel protocol: report serialization inside ReportMessage and
 * VesselMessage, CRC rejection, E3 header fields and TripleDES. Make fills a report type through
 * reflection, and Wire wraps report bits the way a vessel sends them. Before parsing, the tests
 * drop the first four bytes of each serialized VesselMessage. Equality is judged by serializing
 * the result again and comparing bit strings, so any member lost or changed on the way back shows
 * up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text;
using BELNETEC.LORVORIX.Protocol.Model;
using GALBEVIK.LORVORIX.Protocol.Messages;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;
using GALBEVIK.LORVORIX.Protocol.Serialization;
using GALBEVIK.LORVORIX.Protocol.Utilities;
using Xunit;

namespace Protocol.Tests
{
    public class ProtocolTests
    {
        const LORVORIXProtocolVersion E4 = LORVORIXProtocolVersion.E4;
        /// <summary>
        /// A fixed time keeps the sent bits and the re-serialized bits identical.
        /// </summary>
        static readonly DateTime When = new DateTime(2026, 5, 4, 10, 20, 0);

        // Every report type at 13.3 (the version ReportsManager sends), and the writers of other versions.
        [Theory]
        [InlineData("Departure", 13.3f)] [InlineData("Departure", 14f)] [InlineData("Departure", 4f)]
        [InlineData("Transhipment", 13.3f)] [InlineData("Transhipment", 14f)] [InlineData("Transhipment", 3f)]
        [InlineData("AreaCrossing", 13.3f)] [InlineData("CatchOnEntry", 13.3f)] [InlineData("CatchOnExit", 13.3f)]
        [InlineData("Discard", 13.3f)] [InlineData("Discard", 15f)] [InlineData("Discard", 3f)]
        [InlineData("FishingActivity", 13.3f)] [InlineData("FishingActivity", 16f)] [InlineData("FishingActivity", 4f)]
        [InlineData("FishingActivity", 10f)] [InlineData("FishingActivity", 11f)]
        [InlineData("TransZonalFishing", 13.3f)] [InlineData("FishRelocation", 13f)] [InlineData("FishRelocation", 13.3f)]
        [InlineData("Inspection", 13.3f)] [InlineData("PriorNotificationOfReturn", 13.3f)] [InlineData("PriorNotificationOfReturn", 7f)]
        [InlineData("EndOfFishing", 13.3f)] [InlineData("ReturnToPort", 13.3f)]
        [InlineData("Landing", 13.3f)] [InlineData("Landing", 15f)] [InlineData("Landing", 3f)]
        [InlineData("Observer", 13.3f)] [InlineData("ControlPoint", 13.3f)] [InlineData("FishingActivityObserver", 13.3f)]
        [InlineData("ActivityWithoutFishing", 13.3f)] [InlineData("ActivityWithoutFishing", 1f)] [InlineData("PriorNotificationOfTransfer", 13.3f)]
        [InlineData("SpeciesOnBoardDeclaration", 13.3f)] [InlineData("MAR", 13.3f)]
        public void AReportComesBackEqualThroughReportMessage(string type, float version)
        {
            // The type name is built from the InlineData name. Depth 6 bounds the recursion into
            // nested model types.
            var report = (Report)Make(typeof(Report).Assembly.GetType("BELNETEC.LORVORIX.Protocol.Model." + type + "Report"), 6);
            report.ReportDestinationEntities = new List<ReportDestinationEntity> { new ReportDestinationEntity { ID = 21 }, new ReportDestinationEntity { ID = 31 } };
            // Make leaves collections it cannot build as null, so the destinations and an
            // attachment are set explicitly.
            report.Attachments = new BindingList<byte[]> { new byte[] { 1, 2, 3 } };
            // For example, 13.3 and 14 use E4, while 13 and 4 use E2.
            var protocol = version <= 13 ? LORVORIXProtocolVersion.E2 : E4; // the writers up to 13 write the E2 header
            BitArray sent = ReportSerializer.SerializeReport(report, protocol, version);

            // The report is read back in reverse order: VesselMessage, then its payload as a
            // ReportMessage, then the report bits.
            var received = new ReportMessage(new VesselMessage(Wire(sent).Skip(4).ToArray(), protocol).PayloadData, protocol);
            Report back = ReportSerializer.DeserializeReport(received.ReportData, protocol);

            Assert.Equal(report.GetType(), back.GetType());
            // 7 is the trip ID that Wire puts in the ReportMessage.
            Assert.Equal(7, received.TripID);
            // Version is not filled by Make, so it must come from the serializer's version
            // argument.
            Assert.Equal(version, back.Version);
            Assert.Equal(Text(sent), Text(ReportSerializer.SerializeReport(back, protocol, version)));
        }

        [Fact]
        public void AMarReportWithNoListStillEndsItsList()
        {
            var report = (MARReport)Make(typeof(MARReport), 6);
            // A null list is read back as an empty list, and it re-serializes to the same bits as
            // the null it came from.
            report.MARs = null;
            BitArray sent = ReportSerializer.SerializeReport(report, E4, 13.3f);
            var back = (MARReport)ReportSerializer.DeserializeReport(sent, E4);

            Assert.Empty(back.MARs);
            Assert.Equal(Text(sent), Text(ReportSerializer.SerializeReport(back, E4, 13.3f)));
        }

        [Fact]
        public void AMessageWithAChangedBitFailsItsCrc()
        {
            byte[] body = Wire(new BitArray(Encoding.ASCII.GetBytes("a message of a few blocks"))).Skip(4).ToArray();
            // The intact message passes its CRC and yields a payload.
            Assert.NotNull(new VesselMessage(body, E4).PayloadData);

            body[9] ^= 0x10; // garbles the second block, past the 2-byte CRC at the start
            // A CRC mismatch is reported as a null PayloadData, not as an exception.
            Assert.Null(new VesselMessage(body, E4).PayloadData);
        }

        [Fact]
        public void AnE3MessageIsReadBackWithItsMtmIdAndMessageId()
        {
            // The third and fourth constructor arguments (5 and 9) are the values expected back as
            // MTM_ID and MessageID.
            byte[] body = new VesselMessage(false, "", 5, 9, MessageTypeEnum.Report, new BitArray(16, true), false, 38.5, -9.25, When)
                .Serialize(LORVORIXProtocolVersion.E3).Skip(4).ToArray();
            var back = new VesselMessage(body, LORVORIXProtocolVersion.E3);

            Assert.Equal(5, back.MTM_ID);
            Assert.Equal(9, back.MessageID);
        }

        [Fact]
        public void CryptDecryptsWhatItEncrypted()
        {
            byte[] plain = Encoding.ASCII.GetBytes("fishing logbook");
            byte[] secret = Crypt.EncryptBytesUsingTripleDES(plain, "key");

            // Only the first plain.Length bytes are compared, because the ciphertext can be longer
            // than the input.
            Assert.NotEqual(plain, secret.Take(plain.Length));
            Assert.Equal(plain, Crypt.DecryptBytesUsingTripleDES(secret, "key"));
        }

        // The bytes a vessel sends: ReportMessage inside a VesselMessage, tagged, hashed and encrypted.
        static byte[] Wire(BitArray reportData)
        {
            // Data operation, trip 7, at When, wrapping the given report bits.
            BitArray payload = new ReportMessage(ReportMessageOperationTypeEnum.Data, 7, 0, When, reportData, null).Serialize();
            return new VesselMessage(false, "", 5, 9, MessageTypeEnum.Report, payload, false, 38.5, -9.25, When).Serialize(E4);
        }

        /// <summary>
        /// Turns bits into '1'/'0' characters in BitArray order, so a failed comparison shows where
        /// the bits differ.
        /// </summary>
        static string Text(BitArray bits) => string.Concat(bits.Cast<bool>().Select(b => b ? '1' : '0'));

        // A report with every settable member given a value that fits its field (1, true, "AB", a date).
        static object Make(Type t, int depth)
        {
            // Leaf types are handled before the depth check, so they still get values at depth 0.
            if (t == typeof(string)) return "AB";
            if (t == typeof(bool)) return true;
            if (t == typeof(DateTime)) return When;
            // Takes the enum's second value, or its only value when there is just one.
            if (t.IsEnum) return Enum.GetValues(t).GetValue(Math.Min(1, Enum.GetValues(t).Length - 1));
            // Converts 1 to each numeric type, or to char code 1 for char.
            if (t.IsPrimitive) return Convert.ChangeType(1, t);
            // Arrays, Nullable and other types without a parameterless constructor, as well as
            // abstract types, get null and keep their defaults.
            if (depth == 0 || t.IsAbstract || t.GetConstructor(Type.EmptyTypes) == null) return null;
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(t);
                // Each list gets one item. If the item cannot be made, the list is left empty.
                object item = Make(t.GetGenericArguments()[0], depth - 1);
                if (item != null) list.Add(item);
                return list;
            }
            // Types outside the model namespaces, such as BindingList, are left unset.
            if (t.Namespace == null || !t.Namespace.StartsWith("BELNETEC.LORVORIX.Protocol.Model")) return null;
            object o = Activator.CreateInstance(t);
            foreach (PropertyInfo p in t.GetProperties())
            {
                // Version is skipped so that the serializer's version argument decides it.
                if (!p.CanWrite || p.GetIndexParameters().Length > 0 || p.Name == "Version") continue;
                object v = Make(p.PropertyType, depth - 1);
                // A setter that rejects the value leaves the property at its default.
                if (v != null) try { p.SetValue(o, v); } catch (TargetInvocationException) { }
            }
            return o;
        }
    }
}
