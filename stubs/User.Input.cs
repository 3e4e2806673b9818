// Stand-in of the CAD host: what a user does to input controls (type, enter, press an additional
// button) and what the host itself holds or changes (its material library, translations, buttons
// it adds to a control). Not the host.
using System.Collections.Generic;
using SelroLia.Dialogs;

namespace HostStandIn
{
    public static partial class User
    {
        /// <summary>Focuses the control and types the text into it (an edit in progress, not applied yet).</summary>
        public static void Type(InputControlBase control, string text)
        {
            NativeObject o = Toolkit.Of(control);
            Focus(control);
            InputToolkit.Type(o, text);
            if (o.Kind == "PathControl")
            {
                Toolkit.Raise(o, "FullPathChanged");
            }
        }

        /// <summary>Types the text and presses Enter: the edit is applied.</summary>
        public static void Enter(InputControlBase control, string text)
        {
            Type(control, text);
            InputToolkit.EndEdit(Toolkit.Of(control), true);
        }

        /// <summary>Presses the additional button at the index; hidden or disabled buttons do nothing.</summary>
        public static void PressButton(InputControlBase control, int index)
        {
            NativeObject o = Toolkit.Of(control);
            Dictionary<string, object> button = InputToolkit.Button(o, index);
            if ((bool)button["IsVisible"] && (bool)button["IsEnabled"])
            {
                Toolkit.Raise(o, "AdditionalButtonClicked", "value", index);
            }
        }
    }

    /// <summary>The host's own data and changes made by the host, not by this library.</summary>
    public static class InputHost
    {
        /// <summary>The material names the host knows.</summary>
        public static readonly HashSet<string> MaterialLibrary = new HashSet<string>();

        /// <summary>The host's translations by id: the tooltips of input, list and object-select buttons and the texts of select items.</summary>
        public static readonly Dictionary<string, string> Translations = new Dictionary<string, string>();

        public static unsafe void AddButton(InputControlBase control, int pos, string id, string toolTip)
        {
            Module1.InputControl_InsertAdditionalButton(control.UiControl(), pos, id, toolTip, true, true);
        }

        public static unsafe void SetButtonToolTip(InputControlBase control, int pos, string toolTip)
        {
            Module1.InputControl_SetAdditionalButtonToolTip(control.UiControl(), pos, toolTip);
        }

        public static unsafe void RemoveButton(InputControlBase control, int pos)
        {
            Module1.InputControl_RemoveAdditionalButton(control.UiControl(), pos);
        }
    }
}
