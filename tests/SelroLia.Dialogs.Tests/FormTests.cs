using System.Collections.Generic;
using HostStandIn;
using SelroLia.Dialogs;
using Xunit;

namespace SelroLia.Dialogs.Tests
{
    public class FormTests
    {
        [Fact]
        public void FormReadsBackWhatWasSetAndHoldsItsControls()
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

                form.Controls.Insert(0, new ButtonControl("cancel", "Cancel"));
                Assert.Equal(1, ok.IndexInParent);
            }
        }
    }
}
