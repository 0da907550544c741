using System.Windows.Forms;
using BELNETEC.LORVORIX.UIControls;
using Xunit;

// Mono's X11 driver is not safe for forms shown from several test threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Main.Tests
{
    public class WizardTests
    {
        /// <summary>A wizard of three pages whose second page is only valid once ticked.</summary>
        private class ThreePageWizard : GenericWizardForm
        {
            public readonly TabPage Page3 = new TabPage { Name = "tabPage3" };
            public readonly CheckBox Ticked = new CheckBox();

            public ThreePageWizard()
            {
                genericWizPage2.Controls.Add(Ticked);
                mTabControl.Controls.Add(Page3);
            }

            public TabControl Tabs { get { return mTabControl; } }
            public TabPage Page1 { get { return tabPage1; } }
            public TabPage Page2 { get { return tabPage2; } }
            public void Hide(TabPage page, bool visible) { SetTabPageVisibility(page, visible); }
            public void PressNext() { Next(); }
            public void PressFinish() { Finish(); }

            protected override void Next()
            {
                if (mTabControl.SelectedTab == tabPage2 && !Ticked.Checked)
                    return;
                base.Next();
            }
        }

        private static ThreePageWizard Open()
        {
            var wizard = new ThreePageWizard { ShowInTaskbar = false };
            wizard.Show();
            Application.DoEvents();
            return wizard;
        }

        [Fact]
        public void TheWizardMovesThroughItsPagesAndFinishesOnlyFromTheLast()
        {
            using (var wizard = Open())
            {
                Assert.Same(wizard.Page1, wizard.Tabs.SelectedTab);

                wizard.PressFinish();
                Assert.Equal(DialogResult.None, wizard.DialogResult);

                wizard.PressNext();
                Assert.Same(wizard.Page2, wizard.Tabs.SelectedTab);
                wizard.PressNext();
                Assert.Same(wizard.Page2, wizard.Tabs.SelectedTab);

                wizard.Ticked.Checked = true;
                wizard.PressNext();
                Assert.Same(wizard.Page3, wizard.Tabs.SelectedTab);

                wizard.PressFinish();
                Assert.Equal(DialogResult.OK, wizard.DialogResult);
            }
        }

        [Fact]
        public void APageShownAgainReturnsToItsPlaceAndClicksOnHeadersAreRefused()
        {
            using (var wizard = Open())
            {
                wizard.Hide(wizard.Page2, false);
                Assert.Equal(2, wizard.Tabs.TabCount);
                wizard.Hide(wizard.Page2, true);
                Assert.Same(wizard.Page2, wizard.Tabs.TabPages[1]);

                wizard.Tabs.SelectedTab = wizard.Page3;
                Assert.Same(wizard.Page1, wizard.Tabs.SelectedTab);
            }
        }
    }
}
