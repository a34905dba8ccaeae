/*
 * Tests model commands against a CommandContext built for each test from a DomainModel, an
 * ObjectSelection and a TestScene, which is handed to TestSetup.Init. Undo and Redo replay changes
 * recorded in UndoManager transactions. Static events on Undo and Delete let outside code veto or
 * observe these commands. Each test removes its handlers in finally because static events outlive
 * the test. Hide, show, zoom and view commands are checked through the scene.
 */
using System.Collections.Generic;
using fmInterfaceBase.Commands;
using Sylenix.Dental;
using Sylenix.Geo;
using Sylenix.Graphics;
using Xunit;

namespace fmInterfaceBase.Tests
{
    /// <summary>
    /// A model scene on a scene block of the graphics kernel (stand-in).
    /// </summary>
    public unsafe class TestScene : ModelScene
    {
        /// <summary>
        /// Gives the ModelScene base a scene pointer from NativeKernel.Alloc so scene commands have
        /// one to work on.
        /// </summary>
        public TestScene()
        {
            setScene((zendaRo.scene*)NativeKernel.Alloc(16));
        }
    }

    public class ModelCommandTests
    {
        private readonly CommandContext mCc;

        public ModelCommandTests()
        {
            mCc = new CommandContext { Model = new DomainModel(true), Selection = new ObjectSelection(), Scene = new TestScene() };
            TestSetup.Init(mCc);
        }

        [Fact]
        public void UndoAndRedoAModelChange()
        {
            var blank = new Blank(new BlankType(), "before");
            UndoManager um = mCc.Model.GetUndoManager();
            // A fresh model has nothing to undo.
            Assert.False(Undo.CanBeExecuted(mCc));

            // The name change made inside the transaction becomes one undo step.
            um.StartTransaction();
            blank.Name = "after";
            um.CommitTransaction();

            Assert.True(Undo.CanBeExecuted(mCc));
            Assert.True(CommandHandler.GetInstance().CommandExe(new Undo()));
            Assert.Equal("before", blank.Name);

            Assert.True(Redo.CanBeExecuted(mCc));
            Assert.True(CommandHandler.GetInstance().CommandExe(new Redo()));
            Assert.Equal("after", blank.Name);
            // Once the only step has been redone, nothing is left to redo.
            Assert.False(Redo.CanBeExecuted(mCc));
        }

        [Fact]
        public void UndoListenersRunOnlyAfterABeforeHandlerAgrees()
        {
            var blank = new Blank(new BlankType(), "before");
            UndoManager um = mCc.Model.GetUndoManager();
            um.StartTransaction();
            blank.Name = "after";
            um.CommitTransaction();

            int after = 0;
            // The before handler returns false. The test then expects the name reverted to
            // "before" while the after handler never ran.
            UndoOperationHandler before = cc => false;
            UndoOperationHandler afterHandler = cc => { after++; return true; };
            Undo.ObjectsBeforeUndo += before;
            Undo.ObjectsAfterUndo += afterHandler;
            try
            {
                CommandHandler.GetInstance().CommandExe(new Undo());
            }
            finally
            {
                Undo.ObjectsBeforeUndo -= before;
                Undo.ObjectsAfterUndo -= afterHandler;
            }
            Assert.Equal("before", blank.Name);
            Assert.Equal(0, after);
        }

        [Fact]
        public void DeleteConnectorDeletesOnlyConnectorsAndHonoursTheVeto()
        {
            var connector = new Connector();
            var pin = new SinterPin();
            mCc.Selection.Add(connector);
            mCc.Selection.Add(pin);

            // While the external veto returns false, DeleteConnector cannot run; once it is
            // removed, it can.
            Delete.CanBeExeExternalHandler veto = cc => false;
            Delete.CanBeExeExternal += veto;
            try
            {
                Assert.False(DeleteConnector.CanBeExecuted(mCc));
            }
            finally
            {
                Delete.CanBeExeExternal -= veto;
            }
            Assert.True(DeleteConnector.CanBeExecuted(mCc));

            List<IDeleteable> collected = null;
            int notified = 0;
            // Captures the list handed over for deletion, which holds only the connector and not
            // the pin. Afterwards the connector is deselected and ObjectsDeleted fires once.
            Delete.ObjectsBeforeDeletingHandler before = (CommandContext cc, List<IDeleteable> deleted, Dictionary<DomainObject, List<IDeleteable>> parents, out List<BlankModel> blankModels) =>
            {
                collected = new List<IDeleteable>(deleted);
                blankModels = null;
                return false;
            };
            Delete.ObjectsDeletedHandler onDeleted = (cc, parents) => notified++;
            Delete.ObjectsBeforeDelete += before;
            Delete.ObjectsDeleted += onDeleted;
            try
            {
                Assert.True(CommandHandler.GetInstance().CommandExe(new DeleteConnector()));
            }
            finally
            {
                Delete.ObjectsBeforeDelete -= before;
                Delete.ObjectsDeleted -= onDeleted;
            }

            Assert.Equal(new IDeleteable[] { connector }, collected);
            Assert.False(mCc.Selection.IsSelected(connector));
            Assert.Equal(1, notified);
        }

        [Fact]
        public void HideAndShowCommandsChangeWhatTheSceneShows()
        {
            object a = new object(), b = new object();
            // HideSelected hides the selected object and empties the selection.
            mCc.Selection.Add(a);
            CommandHandler.GetInstance().CommandExe(new HideSelected());
            Assert.False(mCc.Scene.Shown(a));
            Assert.Equal(0u, mCc.Selection.Size);

            mCc.Selection.Add(b);
            // HideAllExceptSelected keeps the selected object shown, and ShowAll shows the hidden
            // one again.
            CommandHandler.GetInstance().CommandExe(new HideAllExceptSelected());
            Assert.True(mCc.Scene.Shown(b));

            CommandHandler.GetInstance().CommandExe(new ShowAll());
            Assert.True(mCc.Scene.Shown(a));
        }

        [Fact]
        public void ZoomAndViewCommandsMoveTheCamera()
        {
            // A line from (100,100,0) to (110,110,0). With nothing selected, ZoomSelected centres
            // the view on its midpoint (105,105).
            var line = new Polyline3d();
            line.AddPoint(new Point3d(100, 100, 0));
            line.AddPoint(new Point3d(110, 110, 0));
            mCc.Scene.AddEntity(new PolylineEntity(line));

            CommandHandler.GetInstance().CommandExe(new ZoomSelected());
            Point3d centre = mCc.Scene.CurrentViewCentre();
            Assert.Equal(105, centre.X, 6);
            Assert.Equal(105, centre.Y, 6);

            CommandHandler.GetInstance().CommandExe(new SetViewFront());
            // Reads the view direction at (0,0) to 6 decimals. The front view looks along +Y and
            // the top view along -Z.
            mCc.Scene.GetViewRayAt(0, 0, out Point3d eye, out Vector3d dir);
            Assert.Equal(1, dir.Y, 6);

            CommandHandler.GetInstance().CommandExe(new SetViewTop());
            mCc.Scene.GetViewRayAt(0, 0, out eye, out dir);
            Assert.Equal(-1, dir.Z, 6);
        }
    }
}
