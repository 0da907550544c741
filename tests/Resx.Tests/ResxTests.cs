/*
 * Finds every concrete control type in the program's assembly whose own InitializeComponent
 * creates a ComponentResourceManager, by scanning its IL. It then opens each one and checks that
 * its resources load and that its positioned sibling controls do not overlap. A second test checks
 * that each such type with real texts has a pt-PT resource set. The constructor copies the
 * template databases into a temp folder, creates and logs in an administrator and begins a trip
 * when none is current; Dispose deletes the folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using BELNETEC.LORVORIX;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.DataAccess.DataMappers;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Protocol.Model;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Resx.Tests
{
    /// <summary>
    /// Opens every localizable form and control of the program (those whose code builds a ComponentResourceManager),
    /// on working copies of the template databases, with a user logged in and a trip begun. Run under Xvfb, MONO_IOMAP=all.
    /// </summary>
    public class ResxTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder and
        /// databases.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "lorvorix-resx-" + Guid.NewGuid().ToString("N"));

        public ResxTests()
        {
            DataAccessManager.CreateDataAccess(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataBase"), folder, false, "AB 1", out _, out _);
            UserManager.CreateUser(new User { UserName = "Skipper", LoginName = "skipper", PasswordEncrypted = UserManager.CryptPassword("Secret1"), Type = UserType.Administrator });
            UserManager.LoginUser(UserManager.GetUser("skipper"));
            // A trip is begun only when OperationsManager.Initialize returns true and no current
            // trip exists.
            if (OperationsManager.Initialize() && !TripManager.HasCurrentTrip())
                TripManager.BeginTrip(new Trip
                {
                    Name = "Resx", DepartureDate = DateTime.UtcNow, ArrivalDate = DateTime.UtcNow, DeparturePort = new Port { ID = 1 }, ArrivalPort = new Port { ID = 2 },
                    VesselActivity = new VesselActivity { ID = 1 }, RelevantArea = new RelevantArea { FROID = 1 },
                    ReportDestinationEntities = new List<ReportDestinationEntity> { new ReportDestinationEntity { ID = 1 } },
                });
        }

        public void Dispose()
        {
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        /// <summary>Types whose methods create a ComponentResourceManager (a newobj of its constructor).</summary>
        static IEnumerable<Type> Localizable(Assembly assembly)
        {
            ConstructorInfo crm = typeof(ComponentResourceManager).GetConstructor(new[] { typeof(Type) });
            foreach (Type type in assembly.GetTypes().Where(t => typeof(Control).IsAssignableFrom(t) && !t.IsAbstract))
            {
                // DeclaredOnly leaves out an InitializeComponent inherited from a base class, so a
                // type counts only for its own. A type without one, or whose method has no body,
                // yields an empty byte array and is skipped.
                MethodInfo init = type.GetMethod("InitializeComponent", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                byte[] il = init?.GetMethodBody()?.GetILAsByteArray() ?? new byte[0];
                // 0x73 is the IL newobj opcode, followed by a four-byte metadata token, and i + 4
                // < il.Length keeps all four bytes inside the array. Every byte is tried, so a
                // 0x73 inside another instruction's operand gives a token that fails to resolve or
                // names another method.
                for (int i = 0; i + 4 < il.Length; i++)
                    if (il[i] == 0x73 && Resolve(type.Module, BitConverter.ToInt32(il, i + 1)) == crm)
                    {
                        yield return type;
                        // break stops at the first match, so each type is yielded once.
                        break;
                    }
            }
        }

        static MethodBase Resolve(Module module, int token)
        {
            // Bytes that are not a real method token make ResolveMethod throw ArgumentException;
            // the null returned then never equals the ComponentResourceManager constructor.
            try { return module.ResolveMethod(token); }
            catch (ArgumentException) { return null; }
        }

        /// <summary>
        /// Walks the InnerException chain, because ctor.Invoke wraps a constructor's exception in a
        /// TargetInvocationException and the resource error may lie deeper.
        /// </summary>
        static bool MissingResource(Exception e)
        {
            for (; e != null; e = e.InnerException)
                if (e is MissingManifestResourceException)
                    return true;
            return false;
        }

        /// <summary>Through the constructor of fewest parameters, given plain new objects where they can be made.</summary>
        static Control Create(Type type)
        {
            // The constructor with the fewest parameters is taken, with ties going to the first in
            // GetConstructors order; each parameter gets its value from Default.
            ConstructorInfo ctor = type.GetConstructors().OrderBy(c => c.GetParameters().Length).First();
            object[] args = ctor.GetParameters().Select(p => Default(p.ParameterType)).ToArray();
            return (Control)ctor.Invoke(args);
        }

        /// <summary>
        /// For example, string gives "", int gives 0 and a concrete non-control class with a
        /// parameterless constructor gets a new instance; controls, interfaces and other types get
        /// null.
        /// </summary>
        static object Default(Type t)
        {
            if (t == typeof(string))
                return "";
            if (t.IsValueType)
                return Activator.CreateInstance(t);
            if (!t.IsAbstract && !typeof(Control).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
                return Activator.CreateInstance(t);
            return null;
        }

        /// <summary>
        /// Children are laid out before their parent, recursively, so every control in the tree
        /// gets PerformLayout, the deepest ones first.
        /// </summary>
        static void Layout(Control control)
        {
            foreach (Control child in control.Controls)
                Layout(child);
            control.PerformLayout();
        }

        /// <summary>Sibling controls laid out by position (not docked) whose bounds meet, empty labels aside.</summary>
        static IEnumerable<string> Overlaps(Control parent)
        {
            // Docked controls, unnamed ones and empty labels are left out, since docking places a
            // control by rule and an empty label shows nothing.
            List<Control> placed = parent.Controls.Cast<Control>()
                .Where(c => c.Dock == DockStyle.None && c.Name.Length > 0 && !(c is Label && c.Text.Length == 0)).ToList();
            // Tab controls and table and flow layout panels place their children themselves, so
            // those children's bounds are not compared, though their own descendants still are.
            // Each reported pair reads "parent: first / second".
            bool layered = parent is TabControl || parent is TableLayoutPanel || parent is FlowLayoutPanel;
            for (int i = 0; i < placed.Count; i++)
                for (int j = i + 1; j < placed.Count; j++)
                    if (!layered && placed[i].Bounds.IntersectsWith(placed[j].Bounds))
                        yield return parent.Name + ": " + placed[i].Name + " / " + placed[j].Name;
            foreach (Control child in parent.Controls)
                foreach (string o in Overlaps(child))
                    yield return o;
        }

        [Fact]
        public void EveryLocalizableFormAndControlOpensWithItsResourcesAndControlsStandApart()
        {
            List<Type> types = Localizable(typeof(MainForm).Assembly).ToList();
            // The floor of 56 makes the test fail when the IL scan finds too few types, instead of
            // passing on an almost empty list.
            Assert.True(types.Count >= 56, "only " + types.Count + " localizable types found");
            var missing = new List<string>();
            var overlaps = new List<string>();
            Form host = null;
            // Dialogs that a form opens while loading (message boxes, other forms) are closed, so that none waits for a user.
            var closer = new Timer { Interval = 300 };
            closer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != host && f.Modal).ToList())
                    open.Close();
            };
            closer.Start();
            foreach (Type type in types)
            {
                Control control;
                // A constructor that fails for any reason other than a missing resource, such as
                // one needing real arguments, only makes the type be skipped. Every other failure,
                // including a missing resource or an error raised before the constructor runs, is
                // recorded with its innermost message.
                try { control = Create(type); }
                catch (TargetInvocationException e) when (!MissingResource(e)) { continue; }
                catch (Exception e) { missing.Add(type.Name + ": " + e.GetBaseException().Message); continue; }
                // A control that is not a Form is placed in a new Form sized to it.
                host = control as Form ?? new Form { ClientSize = control.Size, Controls = { control } };
                // The layout is the one of the resources: looked at before the form's own code (Load) changes it.
                Layout(control);
                overlaps.AddRange(Overlaps(control).Select(o => type.Name + " " + o));
                try
                {
                    // Showing raises the form's Load code; only missing-resource errors are
                    // recorded there and others are ignored. Every host is disposed, which
                    // disposes a hosted control along with it.
                    host.Show();
                    Application.DoEvents();
                }
                catch (Exception e) when (MissingResource(e)) { missing.Add(type.Name + ": " + e.GetBaseException().Message); }
                catch (Exception) { }
                finally { host.Dispose(); }
            }
            closer.Dispose();
            // All messages are joined, so one failing run lists every problem at once.
            Assert.True(missing.Count == 0, string.Join("\n", missing));
            Assert.True(overlaps.Count == 0, string.Join("\n", overlaps));
        }

        [Fact]
        public void UnderPortugueseEveryFormAndControlWithTextsGetsPortugueseTexts()
        {
            var pt = new CultureInfo("pt-PT");
            // A type needs pt-PT texts only when its invariant resources hold a ".Text" string
            // longer than three characters other than "LORVORIX": "Cancel" counts, "OK" does not.
            // tryParents is false, so the pt-PT lookup returns null unless the type has a resource
            // set of its own for that culture.
            List<string> missing = Localizable(typeof(MainForm).Assembly).Where(type =>
            {
                var resources = new ComponentResourceManager(type);
                bool words = resources.GetResourceSet(CultureInfo.InvariantCulture, true, false).Cast<DictionaryEntry>()
                    .Any(e => ((string)e.Key).EndsWith(".Text") && e.Value is string text && text.Length > 3 && text != "LORVORIX");
                return words && resources.GetResourceSet(pt, true, false) == null;
            }).Select(type => type.Name).ToList();
            Assert.True(missing.Count == 0, "no pt-PT resources: " + string.Join(", ", missing));
            using (var form = new Form())
            {
                // Applying LoginForm's "$this" resources under pt-PT to a plain form checks that
                // one known Portuguese title really loads.
                new ComponentResourceManager(typeof(LoginForm)).ApplyResources(form, "$this", pt);
                Assert.Equal("Iniciar sessão", form.Text);
            }
        }
    }
}
