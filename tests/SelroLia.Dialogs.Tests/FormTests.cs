/*
 * Exercises the dialog wrappers through HostStandIn's User actions and checks what the wrappers
 * report, which events reach handlers, and the toolkit's native state and Toolkit.LiveCount. It
 * covers forms and their child order, event registration and suppression, focus and lock events,
 * context menus, disposal, wrapper lifetime under garbage collection, and modal dialog titles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HostStandIn;
using SelroLia.Dialogs;
using Xunit;

// The stand-in's object table is one per process: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelroLia.Dialogs.Tests
{
    public class FormTests
    {
        /// <summary>
        /// Properties set on the form read back unchanged, and each child's IndexInParent tracks
        /// its place in form.Controls.
        /// </summary>
        [Fact]
        public void FormReadsBackWhatWasSetAndHoldsItsControlsInOrder()
        {
            using (var form = new ControlsWindowForm("hole"))
            {
                form.Caption = "Hole";
                form.MinWidth = 250;
                form.MinHeight = 120;
                form.IsStretchHeight = true;
                var ok = new ButtonControl("ok", "OK");
                form.Controls.Add(ok);

                Assert.Equal("Hole", form.Caption);
                Assert.Equal(250, form.MinWidth);
                Assert.Equal(120, form.MinHeight);
                Assert.True(form.IsStretchHeight);
                Assert.Single(form.Controls);
                Assert.Equal("ok", ok.Id);
                Assert.Equal(0, ok.IndexInParent);

                var cancel = new ButtonControl("cancel", "Cancel");
                // Inserting cancel at 0 pushes ok to 1; removing cancel brings ok back to 0 and
                // leaves cancel at -1, the index of a control with no parent.
                form.Controls.Insert(0, cancel);
                Assert.Equal(1, ok.IndexInParent);
                form.Controls.Remove(cancel);
                Assert.Equal(0, ok.IndexInParent);
                Assert.Equal(-1, cancel.IndexInParent);
            }
        }

        /// <summary>
        /// Turning stretch off after turning it on must leave AutoSize as the main group's default
        /// fill type.
        /// </summary>
        [Fact]
        public void IsStretchHeightFalseWritesAutoSize()
        {
            using (var form = new ControlsWindowForm())
            {
                form.IsStretchHeight = true;
                form.IsStretchHeight = false;
                Assert.False(form.IsStretchHeight);
                Assert.Equal(GroupControlFillType.AutoSize, form.GetMainGroup().DefaultFillType);
            }
        }

        [Fact]
        public void ClickReachesHandlerUntilRemovedAndNotWhileSuppressed()
        {
            var ok = new ButtonControl("ok", "OK");
            var senders = new List<object>();
            EventHandler<BaseEventArgs> handler = (s, e) => senders.Add(s);
            ok.Clicked += handler;

            // User.Click raises Clicked only while the native button is visible and enabled, so
            // the later clicks check suppression, the IsEnabled write-through and handler removal
            // in turn.
            User.Click(ok);
            Assert.Equal(new object[] { ok }, senders);

            // Clicks inside the SuppressEvents scope reach no handler; once the scope is disposed,
            // delivery resumes.
            using (ok.SuppressEvents())
            {
                User.Click(ok);
            }
            Assert.Single(senders);
            User.Click(ok);
            Assert.Equal(2, senders.Count);

            ok.IsEnabled = false;
            User.Click(ok);
            Assert.Equal(2, senders.Count);

            ok.IsEnabled = true;
            ok.Clicked -= handler;
            User.Click(ok);
            Assert.Equal(2, senders.Count);
            ok.Dispose();
        }

        /// <summary>
        /// Handlers of one event share a single native registration in Toolkit.Of(ok).Events:
        /// removing one of two keeps it, removing the last drops it, adding again recreates it, and
        /// RemoveAllEventHandlers(false) drops it too.
        /// </summary>
        [Fact]
        public void LastRemovedHandlerReleasesTheNativeRegistration()
        {
            var ok = new ButtonControl("ok", "OK");
            EventHandler<BaseEventArgs> a = (s, e) => { }, b = (s, e) => { };
            ok.Clicked += a;
            ok.Clicked += b;
            ok.Clicked -= a;
            Assert.Single(Toolkit.Of(ok).Events);
            ok.Clicked -= b;
            Assert.Empty(Toolkit.Of(ok).Events);
            ok.Clicked += a;
            Assert.Single(Toolkit.Of(ok).Events);
            ok.RemoveAllEventHandlers(false);
            Assert.Empty(Toolkit.Of(ok).Events);
            ok.Dispose();
        }

        [Fact]
        public void FocusActivationAndLockRaiseTheirEvents()
        {
            using (var form = new ControlsWindowForm())
            {
                var a = new ButtonControl("a", "A");
                var b = new ButtonControl("b", "B");
                form.Controls.Add(a);
                form.Controls.Add(b);
                var seen = new List<string>();
                a.GotFocus += (s, e) => seen.Add("a got");
                a.LostFocus += (s, e) => seen.Add("a lost");
                a.FocusChanged += (s, e) => seen.Add("a focus " + e.Value);
                b.ActiveChanged += (s, e) => seen.Add("b active " + e.Value);
                b.Locked += (s, e) => seen.Add("b locked");
                b.LockedChanged += (s, e) => seen.Add("b lock " + e.CheckState);

                // Expected trace: Focus(a) gives a's GotFocus and FocusChanged True; Focus(b)
                // walks up to the form root and blurs a, raising LostFocus before FocusChanged
                // False; Activate adds b's ActiveChanged; SetLock raises LockedChanged before
                // Locked, since Checked differs from the initial Unchecked.
                User.Focus(a);
                User.Focus(b);
                b.Activate();
                User.SetLock(b, CheckState.Checked);

                Assert.Equal(new[] { "a got", "a focus True", "a lost", "a focus False", "b active True", "b lock Checked", "b locked" }, seen);
            }
        }

        [Fact]
        public void ContextMenuIsReadFromTheHostAndItsClickCarriesTheItem()
        {
            using (var ok = new ButtonControl("ok", "OK"))
            {
                // A control has no context menu until the host sets one; GetContextMenu then wraps
                // the native Menu and its items.
                Assert.Null(ok.GetContextMenu());
                User.SetContextMenu(ok, (1, "Copy"), (2, "Paste"));
                Menu menu = ok.GetContextMenu();
                Assert.Equal(new[] { "Copy", "Paste" }, new[] { ((MenuItem)menu.Items[0]).Text, ((MenuItem)menu.Items[1]).Text });

                MenuItem clicked = null;
                ok.ContextMenuClicked += (s, e) => clicked = (MenuItem)e.MenuItem;
                // The native item with Id 2 travels in ContextMenuClicked and reaches the handler
                // as a MenuItem with that id and text.
                User.PickContextMenuItem(ok, 2);
                Assert.Equal(2, clicked.Id);
                Assert.Equal("Paste", clicked.Text);
            }
        }

        [Fact]
        public void DisposingTheFormReleasesEveryNativeObjectOnce()
        {
            // Pending finalizers from earlier tests run before the baseline LiveCount is read.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            int before = Toolkit.LiveCount;
            var form = new ControlsWindowForm("f");
            var ok = new ButtonControl("ok", "OK");
            ok.Clicked += (s, e) => { };
            form.Controls.Add(ok);
            form.Controls.Add(new ButtonControl("cancel", "Cancel"));
            // Adding ok again moves it to the end rather than holding it twice, so the order is
            // cancel, ok.
            form.Controls.Add(ok);
            Assert.Equal(new[] { "cancel", "ok" }, form.Controls.Select(c => c.Id));
            Assert.True(Toolkit.LiveCount > before);

            // Disposing the form brings LiveCount back to the baseline, and ok, as its child,
            // loses its UiObject so reading Id throws; a second form Dispose and ok.Dispose must
            // release nothing more.
            form.Dispose();
            Assert.Equal(before, Toolkit.LiveCount);
            Assert.False(ok.HasUiObject());
            Assert.Throws<ObjectDisposedException>(() => ok.Id);
            form.Dispose();
            ok.Dispose();
            Assert.Equal(before, Toolkit.LiveCount);
        }

        [Fact]
        public unsafe void ChildWithoutWrapperGetsOneOfItsNativeType()
        {
            using (var form = new ControlsWindowForm())
            {
                // The native button goes straight into the main group with no wrapper; GetChild
                // must build a ButtonControl from its native kind and return that same wrapper on
                // the next call.
                UiBase.BaseControl_InsertChild(form.GetMainGroup().UiControl(), 0, (NativeApi.BaseControl*)Module1.ApiObject_Create("ButtonControl"));
                BaseControl child = form.GetMainGroup().GetChild(0);
                Assert.IsType<ButtonControl>(child);
                Assert.Same(child, form.GetMainGroup().GetChild(0));
            }
        }
    }

    public class UiObjectTests
    {
        /// <summary>
        /// Creating the button in its own method leaves the WeakReference as the only handle, so no
        /// local in the calling test keeps the wrapper reachable.
        /// </summary>
        private static WeakReference AddUnreferencedButton(GroupControl group, bool addToGroup)
        {
            var button = new ButtonControl("b", "B") { Tag = "kept" };
            if (addToGroup)
            {
                group.Children.Add(button);
            }
            return new WeakReference(button);
        }

        [Fact]
        public void AWrapperLivesWhileTheToolkitHoldsItsObjectAndIsFinalizedWhenAlone()
        {
            using (var form = new ControlsWindowForm())
            {
                GroupControl group = form.GetMainGroup();
                GC.Collect();
                GC.WaitForPendingFinalizers();
                int before = Toolkit.LiveCount;
                // alone never reaches the toolkit, while held is added, cleared and reinserted, so
                // only the group's child list refers to held's wrapper when collection runs.
                WeakReference alone = AddUnreferencedButton(group, false);
                WeakReference held = AddUnreferencedButton(group, true);
                group.Children.Clear();
                group.InsertChild(0, (BaseControl)held.Target);
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();

                Assert.False(alone.IsAlive);
                // The surviving Tag shows the group still returns held's wrapper; the count
                // expects two native objects more than before.
                Assert.Equal("kept", group.GetChild(0).Tag);
                Assert.Equal(before + 2, Toolkit.LiveCount);
            }
        }

        [Fact]
        public void DisposeAllDisposesEveryLiveWrapper()
        {
            var a = new ButtonControl("a", "A");
            var b = new ButtonControl("b", "B");
            UiObject.DisposeAll();
            Assert.False(a.HasUiObject());
            Assert.False(b.HasUiObject());
        }
    }

    public class ModalDialogTests
    {
        [Fact]
        public void TitleFallsBackToTheFirstFormsCaptionAndCachesIt()
        {
            using (var form = new ControlsWindowForm())
            {
                form.Caption = "Hole";
                // Without a title the dialog shows the first form's caption and keeps it: renaming
                // the form to Slot leaves Title and the first page's Title at Hole.
                var untitled = new ModalDialog(form);
                Assert.Equal("Hole", untitled.Title);
                form.Caption = "Slot";
                Assert.Equal("Hole", untitled.Title);
                Assert.Equal("Hole", untitled.Pages[0].Title);

                // An explicit title wins; with a FragmentPropertiesWindowForm as its only form the
                // title is null.
                Assert.Equal("Edit", new ModalDialog("Edit", form).Title);
                Assert.Null(new ModalDialog(new SelroLia.Command.FragmentPropertiesWindowForm("p")).Title);
            }
        }
    }
}
