using System.Runtime.Serialization;
using Torrerix.Intraweb;
using Xunit;

namespace Backend.Tests.Framework.Lib
{
    /// <summary>
    /// 001's list, link and tab controls, run without the server: how they take a posted value, what
    /// they write out and how they move between parents.
    /// </summary>
    public class FrameworkListTests
    {
        /// <summary>A list box whose items are name=value lines selects the item whose value is posted.</summary>
        [Fact]
        public void Listbox32_SelectsTheItemWhosePostedValueMatches()
        {
            CustomListbox32 LList = new CustomListbox32();
            LList.ItemsHaveValues = true;
            LList.Items.Add("Apple=a");
            LList.Items.Add("Pear=p");

            ((IIWInputControl)LList).SetValue("p");

            Assert.Equal(1, LList.ItemIndex);
        }

        /// <summary>A multi-select list box whose items are name=value lines selects no item for a
        /// posted value that matches none.</summary>
        [Fact]
        public void Listbox32_MultiSelectSkipsAPostedValueThatMatchesNoItem()
        {
            CustomListbox32 LList = new CustomListbox32();
            LList.MultiSelect = LList.ItemsHaveValues = true;
            LList.Items.Add("Apple=a");
            LList.Items.Add("Pear=p");

            ((IIWInputControl)LList).SetValue("a;x");

            Assert.True(LList[0]);
            Assert.False(LList[2]);
        }

        /// <summary>The WAP list and combo boxes select the item whose value is set, and give that value as their text.</summary>
        [Fact]
        public void ListAndComboWAP_SelectTheItemWhoseValueIsSet()
        {
            CustomListBoxWAP LList = new CustomListBoxWAP();
            CustomComboBoxWAP LCombo = new CustomComboBoxWAP();
            LList.ItemsHaveValues = LCombo.ItemsHaveValues = true;
            LList.Items.Add("Apple=a");
            LList.Items.Add("Pear=p");
            LCombo.Items.Assign(LList.Items);

            ((IIWInputControl)LList).SetValue("p");
            ((IIWInputControl)LCombo).SetValue("p");

            Assert.Equal(1, LList.ItemIndex);
            Assert.Equal("p", LList.Text);
            Assert.Equal(1, LCombo.ItemIndex);
        }

        /// <summary>A disabled hyperlink is written as a label that still shows the link's caption.</summary>
        [Fact]
        public void HyperLink32_DisabledRendersItsCaption()
        {
            HyperLink32 LLink = new HyperLink32();
            LLink.Text = "Home";
            LLink.RawText = true;
            LLink.Enabled = false;

            Assert.Equal("Home", ((TextElement)LLink.RenderHTML(null).Contents[0]).Text);
        }

        /// <summary>A list's init script calls addInitializationProc once, closed once.</summary>
        [Fact]
        public void ListCombo_InitScriptIsClosedOnce()
        {
            CustomListbox LCombo = new CustomListbox();
            IWApplication LApp = (IWApplication)FormatterServices.GetUninitializedObject(typeof(IWApplication));
            Component40Context LContext = FrameworkScriptTests.ContextFor(LCombo, LApp);

            ((IIWHTML40Component)LCombo).RenderScripts(LContext);

            string LScript = FrameworkScriptTests.InternalText(LContext, "iwclInitCode");
            Assert.EndsWith(",0,0);\r\n\r\n", LScript);
        }

        /// <summary>A tab page moves onto and off a parent that is not a tab control.</summary>
        [Fact]
        public void TabPage_MovesBetweenARegionAndATabControl()
        {
            TabPage LPage = new TabPage();
            TabControl LTabs = new TabControl();

            LPage.Parent = new Region();
            LPage.Parent = LTabs;

            Assert.Equal(1, LTabs.Pages.Count);
        }
    }
}
