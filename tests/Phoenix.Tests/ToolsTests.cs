/*
 * Exercises the shared tool classes: a model tree navigated by paths, observer notices, string
 * helpers, case-insensitive unique name and colour pools, and an overhead word split into fields.
 * Two private subclasses give the tests a concrete model and an observer that records notices in
 * arrival order.
 */
using System.Collections.Generic;
using System.Drawing;
using Agilent.BRARENIA.SPT.Tools;
using Xunit;

namespace Phoenix.Tests
{
    public class ToolsTests
    {
        /// <summary>
        /// Concrete model whose only addition is DisposeModel, which reaches the protected
        /// Dispose(true) so a test can trigger the disposal notice.
        /// </summary>
        private class Model : CagModelBase
        {
            public Model(string p_strName) : base(p_strName) { }
            public void DisposeModel() { Dispose(true); }
        }

        private class Observer : IagObserver
        {
            public readonly List<object> m_lstNotices = new List<object>();
            public void UpdateMVC(object sender, object notifyArgs) { m_lstNotices.Add(notifyArgs); }
        }

        [Fact]
        public void ModelTreeIsReachedByPath()
        {
            Model objRoot = new Model("Root");
            Model objLink = new Model("Link");
            Model objPage = new Model("Page");
            objRoot.Add(objLink);
            objLink.Add(objPage);

            Assert.Same(objPage, objRoot.Access("Link/Page", false));
            Assert.Same(objLink, objPage.Access("..", false));
            Assert.Same(objRoot, objPage.RootModel);
            Assert.Equal("Root/Link/Page", objPage.AbsoluteModelPath);

            // Detaching the page from its parent makes it the root of its own tree, so RootModel
            // then returns the page itself.
            objLink.Remove(objPage);
            Assert.Same(objPage, objPage.RootModel);
        }

        [Fact]
        public void ObserversHearAttachUpdatesAndDisposal()
        {
            Model objModel = new Model("Model");
            Observer objObserver = new Observer();

            objModel.AttachObserver(objObserver);
            objModel.UpdateObservers(objModel, "changed");
            objModel.DisposeModel();
            // Detach comes after disposal, and the update that follows must not arrive, so the
            // three notices are attach, the forwarded argument and disposal, in that order.
            objModel.DetachObserver(objObserver);
            objModel.UpdateObservers(objModel, "after detach");

            Assert.Equal(3, objObserver.m_lstNotices.Count);
            Assert.IsType<SagModelBeingAttached>(objObserver.m_lstNotices[0]);
            Assert.Equal("changed", objObserver.m_lstNotices[1]);
            Assert.IsType<SagModelBeingDisposed>(objObserver.m_lstNotices[2]);
        }

        [Fact]
        public void StringUtilities()
        {
            Assert.True(CagStringUtils.IsBlank(" \t"));
            Assert.Equal("ab", CagStringUtils.Strip(" a\tb\n"));
            // The expected strings read the input as nanoseconds: 1234567 ns becomes 1.234567 ms,
            // while -999 stays below a thousand in magnitude and keeps ns.
            Assert.Equal("1.234567 ms", CagStringUtils.EngineeringTimeFormat(1234567).Replace(",", ""));
            Assert.Equal("-999 ns", CagStringUtils.EngineeringTimeFormat(-999));
        }

        [Fact]
        public void UniqueNamesSkipTakenOnesCaseInsensitively()
        {
            CagUniqStrList objNames = new CagUniqStrList { BaseName = "Link" };
            Assert.True(objNames.Insert("LINK1"));
            Assert.False(objNames.Insert("link1"));

            // LINK1 already holds number 1 case-insensitively, so Link2 comes next; after removal
            // Link1 is free again, and the count of two shows created names are kept too.
            Assert.Equal("Link2", objNames.CreateUniqName());
            objNames.Remove("link1");
            Assert.Equal("Link1", objNames.CreateUniqName());
            Assert.Equal(2, objNames.Count);
        }

        [Fact]
        public void UniqueColoursAreNotHandedOutTwice()
        {
            CagUniqColorList objColours = new CagUniqColorList();
            Color clrFirst = objColours.GetUniqColor();
            Color clrSecond = objColours.GetUniqColor();

            Assert.NotEqual(clrFirst, clrSecond);
            // Colours are removed by hash code, and the freed colour is the next one handed out.
            objColours.Remove(clrFirst.GetHashCode());
            Assert.Equal(clrFirst, objColours.GetUniqColor());
        }

        [Fact]
        public void OverheadWordFieldsAreDecoded()
        {
            OverheadTool objOverhead = new OverheadTool(0x1234ABCDu, 0u);
            objOverhead.SetStartLane(3);
            objOverhead.SetLinkSpeed(1);

            Assert.Equal(0xABCD, objOverhead.GetLfsr());
            Assert.Equal(3, objOverhead.GetStartLane());
            Assert.Equal(OverheadTool.ELinkSpeed.SPGen2, objOverhead.GetLinkSpeed());
            Assert.Equal(1, objOverhead.GetLinkWidth());

            // Sixty-four characters: the first thirty-two, sixteen zeros then sixteen ones, make
            // the upper word 0x0000FFFF, and the remaining zeros make the lower word 0.
            OverheadTool objParsed = new OverheadTool(new string('0', 16) + new string('1', 16) + new string('0', 32));
            Assert.Equal(0xFFFFu, objParsed.GetUpper());
            Assert.Equal(0u, objParsed.GetLower());
        }
    }
}
