// Stand-in of the CAD host: what a user (or the host itself) does to a select control. Not the
// host; each action changes the native state through the toolkit's own calls, which raise the
// events and notifications a real toolkit would.
using System.Linq;
using SelroLia.Dialogs;

namespace HostStandIn
{
    public static partial class User
    {
        private static unsafe NativeApi.SelectControl* SelectPtr(SelectControl control) => Toolkit.Ptr<NativeApi.SelectControl>(Toolkit.Of(control));

        /// <summary>Picks the first enabled, visible item showing this text; picking the selected item changes nothing.</summary>
        public static unsafe void PickItem(SelectControl control, string text)
        {
            int pos = Toolkit.Of(control).List("Items").Cast<NativeObject>().ToList()
                .FindIndex(i => i.Get<string>("Text") == text && i.Get("IsEnabled", true) && i.Get("IsVisible", true));
            if (pos >= 0)
            {
                Module1.SelectControlSetSelectedIndex(SelectPtr(control), pos);
            }
        }

        /// <summary>
        /// Switches the control's presentation with its mode-switch link. Only an allowed mode can
        /// be chosen (its bit in the allowed-mode mask); a change raises ModeChanged.
        /// </summary>
        public static unsafe void SwitchMode(SelectControl control, SelectControlMode mode)
        {
            NativeObject o = Toolkit.Of(control);
            uint allowed = o.Get("AllowedModes", 0u);
            bool isAllowed = false;
            for (long bit = 1; bit <= 32; bit <<= 1)
            {
                isAllowed |= (allowed & bit) != 0 && Module1.GetSelectControlMode((SelectControlModeNative*)&bit) == mode;
            }
            int managed = (int)mode;
            NativeApi.SelectControlMode native = Module1.GetSelectControlModeNative((SelectControlModeCell*)&managed);
            if (isAllowed && o.Get("Mode", NativeApi.SelectControlMode.SCM_COMBOBOX) != native)
            {
                o.Set("Mode", native);
                Toolkit.Raise(o, "ModeChanged", "value", native);
            }
        }

        /// <summary>The host itself (not the plug-in) inserts a native item.</summary>
        public static unsafe void HostInsertItem(SelectControl control, int pos, string id, string text)
        {
            Module1.SelectControlInsertItem(SelectPtr(control), pos, id, text, null);
        }

        /// <summary>The host itself (not the plug-in) removes a native item.</summary>
        public static unsafe void HostRemoveItem(SelectControl control, int pos)
        {
            Module1.SelectControlRemoveItem(SelectPtr(control), pos);
        }
    }
}
