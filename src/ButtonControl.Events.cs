/*
 * Builds a native button carrying its caption and exposes its Clicked event through the base
 * control's shared handler registration.
 */
using System;

namespace SelroLia.Dialogs
{
    public partial class ButtonControl
    {
        public ButtonControl(String id, String text)
        {
            CreateUiControl("ButtonControl", id);
            unsafe
            {
                Module1.ButtonControl_SetText(UiControl(), text);
            }
            KeepAlive();
        }

        public unsafe event EventHandler<BaseEventArgs> Clicked
        {
            // The first handler registers natively; later ones only join the managed delegate.
            add { AddEventHandler(ref _esClicked, value, "Clicked", e => new BaseEventArgs((NativeApi.BaseEvent*)e), c => Module1.ReleaseBaseEventStorage((BaseEventCell*)c)); }
            remove { RemoveEventHandler(ref _esClicked, value); }
        }
    }
}
