using System;
using HostStandIn;
using SelroLia.Dialogs;

// A plug-in's property-bar form: a caption, a button, and what arrives when the user clicks it.
internal static class Program
{
    private static void Main()
    {
        using (var form = new ControlsWindowForm("hole"))
        {
            form.Caption = "Hole";
            form.MinWidth = 250;

            var ok = new ButtonControl("ok", "OK");
            ok.Clicked += (sender, e) => Console.WriteLine("Clicked: " + ((ButtonControl)sender).Id);
            form.Controls.Add(ok);

            User.Click(ok);

            Console.WriteLine("Dialog title: " + new ModalDialog(form).Title);
            Console.WriteLine("The stand-in's view of the form:");
            Console.Write(Toolkit.Dump(form));
        }
    }
}
