/*
 * Exercises ObjectSelectControl and its filters against a Document of named ModelObjects. Doc
 * builds the documents, and Matches drains a filter's GetNextMatch, checking that it leaves the
 * ref slot null at the end. ArcFilter stands in for a caller's filter and logs each Reset, so
 * tests can see how the control calls it; ObjectSelectControlFilterFromDoc is the document-backed
 * filter. User helpers type, pick, replace, remove and press on the host side, and tests assert
 * the StateUpdate, Highlight, replace, menu and button events and the live native count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HostStandIn;
using SelroLia.Dialogs;
using SelroLia.Model;
using Xunit;

namespace SelroLia.Dialogs.Tests
{
    public class ObjectSelectTests
    {
        /// <summary>
        /// Adds one ModelObject per name, keeping the given order.
        /// </summary>
        private static Document Doc(params string[] names)
        {
            var doc = new Document();
            foreach (string name in names)
            {
                doc.Objects.Add(new ModelObject(name));
            }
            return doc;
        }

        /// <summary>
        /// Starts from null and passes the same slot by ref each round, collecting names for as
        /// long as the filter answers Match.
        /// </summary>
        private static List<string> Matches(ObjectSelectControlFilter filter)
        {
            var names = new List<string>();
            ObjectSelectControlPlainObject match = null;
            while (filter.GetNextMatch(ref match) == ObjectSelectControlGetNextMatchResult.Match)
            {
                names.Add(match.ModelObject.Name);
            }
            Assert.Null(match);
            return names;
        }

        /// <summary>A caller's filter: only "Arc" objects, whatever the user types.</summary>
        private sealed class ArcFilter : ObjectSelectControlFilter
        {
            private readonly Document _doc;
            /// <summary>
            /// Cursor into the document's objects; Reset puts it back to 0, and GetNextMatch moves
            /// it past each object it looks at.
            /// </summary>
            private int _next;
            /// <summary>
            /// Each Reset logs the user text, with " flush" added when the cache is to be flushed.
            /// </summary>
            public readonly List<string> Resets = new List<string>();
            /// <summary>
            /// Returned by IsValidState; when false, the control skips Reset but still calls
            /// GetNextMatch.
            /// </summary>
            public bool Valid = true;

            public ArcFilter(Document doc)
            {
                _doc = doc;
            }

            public override void Reset(string userText, bool flushCache)
            {
                Resets.Add(userText + (flushCache ? " flush" : ""));
                _next = 0;
            }

            /// <summary>
            /// Ignores the user text: it skips names that do not start with "Arc" and returns the
            /// first one that does, or sets null and reports NoMoreMatches at the end.
            /// </summary>
            public override ObjectSelectControlGetNextMatchResult GetNextMatch(ref ObjectSelectControlPlainObject oResult)
            {
                while (_next < _doc.Objects.Count)
                {
                    ModelObject o = _doc.Objects[_next++];
                    if (o.Name.StartsWith("Arc"))
                    {
                        oResult = new ObjectSelectControlPlainObject(o);
                        return ObjectSelectControlGetNextMatchResult.Match;
                    }
                }
                oResult = null;
                return ObjectSelectControlGetNextMatchResult.NoMoreMatches;
            }

            public override bool IsValidState() => Valid;
        }

        [Fact]
        public void DocumentFilterWorksOverTheDocumentsObjects()
        {
            using (var filter = new ObjectSelectControlFilterFromDoc())
            {
                // A filter without a document reports an invalid state, and a null document is
                // refused with ArgumentNullException.
                Assert.False(filter.IsValidState());
                Assert.Throws<ArgumentNullException>(() => filter.Document = null);
                filter.Document = Doc("Line1", "Line2", "Arc1");
                Assert.True(filter.IsValidState());

                // Reset keeps the text as UserText; "li" matches Line1 and Line2 but not Arc1, so
                // the matching ignores case.
                filter.Reset("li", true);
                Assert.Equal("li", filter.UserText);
                Assert.Equal(new[] { "Line1", "Line2" }, Matches(filter));

                // The any-object walk ignores the text and returns every object in document order
                // until it yields null.
                filter.ResetAnyObject();
                var all = new List<string>();
                for (ObjectSelectControlPlainObject o; (o = filter.GetNextAnyObject()) != null;)
                {
                    Assert.True(filter.CanMatchObject(o));
                    all.Add(o.ModelObject.Name);
                }
                Assert.Equal(new[] { "Line1", "Line2", "Arc1" }, all);
            }
        }

        [Fact]
        public void DocumentFilterReadsTheDocumentAgainOnlyOnAFlush()
        {
            Document doc = Doc("Line1");
            using (var filter = new ObjectSelectControlFilterFromDoc(doc))
            {
                filter.Reset("L", true);
                Assert.Equal(new[] { "Line1" }, Matches(filter));
                doc.Objects.Add(new ModelObject("Line2"));
                // A Reset without flush reuses the objects read earlier, so Line2 is found only
                // after a flushing Reset.
                filter.Reset("L", false);
                Assert.Equal(new[] { "Line1" }, Matches(filter));
                filter.Reset("L", true);
                Assert.Equal(new[] { "Line1", "Line2" }, Matches(filter));
            }
        }

        [Fact]
        public void ACallersFilterIsAskedThroughTheGlue()
        {
            using (var filter = new ArcFilter(Doc("Line1", "Arc1", "Line2")))
            using (var control = new ObjectSelectControl("objects") { Filter = filter })
            {
                Assert.Same(filter, control.Filter);
                // The first typing flushes the cache and the next does not; since ArcFilter
                // ignores the text, both return Arc1.
                Assert.Equal(new[] { "Arc1" }, User.Type(control, "L"));
                Assert.Equal(new[] { "Arc1" }, User.Type(control, "Li"));
                Assert.Equal(new[] { "L flush", "Li" }, filter.Resets);

                // Picking adds the object to the control's list, where GetObjectAt reads it back.
                User.Pick(control, "Arc1");
                Assert.Equal(1, control.GetObjectsCount());
                Assert.Equal("Arc1", control.GetObjectAt(0).ModelObject.Name);
            }
        }

        [Fact]
        public void AFilterWhoseStateIsNotValidIsNotResetButStillAsked()
        {
            using (var filter = new ArcFilter(Doc("Arc1")) { Valid = false })
            using (var control = new ObjectSelectControl("objects") { Filter = filter })
            {
                // The invalid filter is never reset, yet its matches still reach the user.
                Assert.Equal(new[] { "Arc1" }, User.Type(control, "x"));
                Assert.Empty(filter.Resets);
            }
        }

        [Fact]
        public void TypingPickingAndRemovingRaiseStateUpdate()
        {
            using (var filter = new ObjectSelectControlFilterFromDoc(Doc("Line1", "Line2", "Arc1")))
            using (var control = new ObjectSelectControl("objects") { Filter = filter })
            {
                var updates = new List<string>();
                control.StateUpdate += (s, e) =>
                {
                    Assert.Same(control, s);
                    // Each update becomes one line: created flag and indices, removed flag and
                    // name@previous position, new and old selection, and edit position.
                    updates.Add(string.Join(" ", e.HasCreatedObjects, string.Join(",", e.CreatedObjects), e.HasRemovedObjects,
                        string.Join(",", e.HasRemovedObjects ? e.RemovedObjects.Select(r => r.PlainObject.ModelObject.Name + "@" + r.PreviousPosition) : new string[0]),
                        "new:" + string.Join(",", e.NewSelection), "old:" + string.Join(",", e.OldSelection), "edit:" + e.NewEditPos));
                };

                // The typed text reaches the filter as its UserText.
                Assert.Equal(new[] { "Line1", "Line2" }, User.Type(control, "Li"));
                Assert.Equal("Li", filter.UserText);
                User.Pick(control, "Line2");
                Assert.Equal("Line2", control.GetObjectAt(0).ModelObject.Name);
                User.Remove(control, 0);

                // Picking creates the object at 0, selects it and moves the edit position to 1;
                // removing reports Line2 from position 0, moves the selection from 0 to none and
                // the edit position to 0.
                Assert.Equal(new[]
                {
                    "True 0 False  new:0 old: edit:1",
                    "False  True Line2@0 new: old:0 edit:0",
                }, updates);
                Assert.Equal(0, control.GetObjectsCount());
            }
        }

        [Fact]
        public void HighlightAndReplaceRaiseTheirEventsAndAReplacedRowIsReadAgain()
        {
            using (var filter = new ObjectSelectControlFilterFromDoc(Doc("Line1", "Arc1")))
            using (var control = new ObjectSelectControl("objects") { Filter = filter })
            {
                var seen = new List<string>();
                control.Highlight += (s, e) => seen.Add("highlight " + e.Value);
                control.UserReplaceObject += (s, e) => seen.Add("replace " + ((ObjectSelectControl)s).GetObjectAt(0).ModelObject.Name);
                User.Type(control, "L");
                User.Pick(control, "Line1");
                // Reading the same row twice gives the same wrapper.
                ObjectSelectControlPlainObject line = control.GetObjectAt(0);
                Assert.Same(line, control.GetObjectAt(0));

                User.Highlight(control, 0);
                User.Type(control, "A");
                // Replacing row 0 raises UserReplaceObject after the row already holds Arc1, and
                // the row is then read again as a new wrapper.
                User.Replace(control, 0, "Arc1");

                Assert.Equal(new[] { "highlight 0", "replace Arc1" }, seen);
                Assert.NotSame(line, control.GetObjectAt(0));
            }
        }

        [Fact]
        public void SingleObjectModeReplacesAndRemovingMovesTheSelectionUp()
        {
            using (var filter = new ObjectSelectControlFilterFromDoc(Doc("A1", "A2", "A3")))
            using (var control = new ObjectSelectControl("objects") { Filter = filter })
            {
                var removed = new List<string>();
                var selections = new List<string>();
                control.StateUpdate += (s, e) =>
                {
                    removed.Add(string.Join(",", e.RemovedObjects.Select(r => r.PlainObject.ModelObject.Name + "@" + r.PreviousPosition)));
                    selections.Add(string.Join(",", e.OldSelection) + ">" + string.Join(",", e.NewSelection));
                };
                // SingleObject is the default mode; the second pick replaces A1, which is reported
                // as A1 removed from 0 while the selection stays at 0.
                Assert.Equal(ObjectSelectControlMode.SingleObject, control.Mode);
                User.Type(control, "A");
                User.Pick(control, "A1");
                User.Type(control, "A");
                User.Pick(control, "A2");
                Assert.Equal(1, control.GetObjectsCount());
                Assert.Equal("A2", control.GetObjectAt(0).ModelObject.Name);

                // In multi-object mode A3 is appended at 1 (selection 0 to 1), and removing row 0
                // reports A2@0 and moves the selection from 1 to 0.
                control.Mode = ObjectSelectControlMode.MultiObjectExpanded;
                User.Type(control, "A");
                User.Pick(control, "A3");
                User.Remove(control, 0);

                Assert.Equal(new[] { "", "A1@0", "", "A2@0" }, removed);
                Assert.Equal(new[] { ">0", "0>0", "0>1", "1>0" }, selections);
            }
        }

        [Fact]
        public void IndexOfSelectedRowAndOfCreatedObjectAreMinusOneWhenAbsent()
        {
            using (var filter = new ObjectSelectControlFilterFromDoc(Doc("A1", "A2")))
            using (var control = new ObjectSelectControl("objects") { Filter = filter, Mode = ObjectSelectControlMode.MultiObjectCollapsed })
            {
                User.Type(control, "A");
                User.Pick(control, "A1");
                var found = new List<int>();
                // After picking A2 the new selection is row 1 and the old is row 0; each index is
                // the row's position in that selection or -1, and A2 was created at 1.
                control.StateUpdate += (s, e) => found.AddRange(new[]
                {
                    e.GetIndexOfSelectedRow(true, 1), e.GetIndexOfSelectedRow(true, 0), e.GetIndexOfSelectedRow(false, 0), e.GetIndexOfSelectedRow(false, 1),
                    e.GetIndexOfCreatedObject(1), e.GetIndexOfCreatedObject(0),
                });
                User.Type(control, "A");
                User.Pick(control, "A2");
                Assert.Equal(new[] { 0, -1, 0, -1, 0, -1 }, found);
            }
        }

        [Fact]
        public void AButtonAndACreateMenuItemPressedByTheUserRaiseTheirEvents()
        {
            using (var control = new ObjectSelectControl("objects"))
            {
                var button = new ObjectSelectControlButton { Id = "new", IsForSingleObjectMode = true };
                int clicks = 0;
                button.Click += (s, e) => clicks++;
                control.Buttons.Add(button);
                // Adding a button ties it to the control, and while it is attached its
                // single-object flag cannot be changed.
                Assert.Same(control, button.Control);
                Assert.Throws<InvalidOperationException>(() => button.IsForSingleObjectMode = false);

                MenuItem picked = null;
                control.CreateMenuClicked += (s, e) => picked = (MenuItem)e.MenuItem;
                User.SetCreateMenu(control, (1, "Line"), (2, "Arc"));
                User.PressButton(control, 0);
                // Create menu item id 2 is the "Arc" entry set up above.
                User.PickCreateMenuItem(control, 2);

                Assert.Equal(1, clicks);
                Assert.Equal("Arc", picked.Text);
            }
        }

        [Fact]
        public void ButtonStateGoesThroughTheHostAndRulesWhetherAPressIsTaken()
        {
            using (var control = new ObjectSelectControl("objects"))
            {
                var button = new ObjectSelectControlButton();
                control.Buttons.Add(button);
                int clicks = 0;
                button.Click += (s, e) => clicks++;
                button.Id = "edit";
                button.ToolTip = "Edit";
                Assert.Equal("edit", button.Id);
                Assert.Equal("Edit", button.ToolTip);
                InputHost.Translations["edit"] = "Bearbeiten";
                button.ReloadTranslation();
                Assert.Equal("Bearbeiten", button.ToolTip);

                // A button not marked for single-object mode ignores presses in SingleObject mode;
                // multi-object mode takes them until the button is disabled.
                User.PressButton(control, 0);
                Assert.Equal(0, clicks);
                control.Mode = ObjectSelectControlMode.MultiObjectExpanded;
                User.PressButton(control, 0);
                Assert.Equal(1, clicks);
                button.IsEnabled = false;
                Assert.False(button.IsEnabled);
                User.PressButton(control, 0);
                Assert.Equal(1, clicks);

                // Removing the button clears its Control, after which its flag can be set again.
                control.Buttons.Remove(button);
                Assert.Null(button.Control);
                button.IsForSingleObjectMode = true;
            }
        }

        [Fact]
        public void DisposingTheControlReleasesItsButtonsAndSubscribers()
        {
            using (var filter = new ObjectSelectControlFilterFromDoc(Doc("A1")))
            {
                // The baseline is taken after the filter exists, so only the control and its
                // button must be released by Dispose.
                int before = Toolkit.LiveCount;
                var control = new ObjectSelectControl("objects") { Filter = filter };
                control.Buttons.Add(new ObjectSelectControlButton());
                control.Dispose();
                Assert.Equal(before, Toolkit.LiveCount);
            }
        }
    }
}
