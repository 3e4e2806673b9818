/*
 * Exposes a native button object to the dialog layer: the AppearPressed setter passes its value to
 * a native routine through the control's UI object pointer, and UiControl returns that same
 * pointer cast to the native button type.
 */
using System;
using WinPoint = System.Windows.Point;

namespace SelroLia.Dialogs
{
    using System.Drawing;

    /// <summary>
    /// Button element in a dialog
    /// </summary>
    public partial class ButtonControl : BaseControl
    {
        //-----------------------------------------------------------------------------
        #region Events

        EventStorage<BaseEventArgs> _esClicked;

        #endregion

        #region Constructors
        /// <summary>
        /// Chains through the single-argument constructor to the two-argument constructor, passing
        /// null for both arguments.
        /// </summary>
        public ButtonControl()
            : this(null, null)
        {
        }

        public ButtonControl(String id)
           : this(id, null)
        {
        }

        #endregion

        #region Properties

        public Icon Icon
        {
            get
            {
                return null;
            }
           
        }

        public bool AppearPressed
        {

            set
            {

                unsafe
                {
                    // Casts the base UI object to the native button pointer and hands it, along
                    // with the requested pressed state, to Module1.ebw.
                    Module1.ebw((NativeApi.ButtonControl*)GetUiObject(), value);
                }
                KeepAlive();
            }
        }

        #endregion
        #region Events of (inner) UI-control

        /// <summary>
        /// Returns the same cast pointer the AppearPressed setter uses; because the method is
        /// declared unsafe, callers must be in an unsafe context.
        /// </summary>
        internal unsafe NativeApi.ButtonControl* UiControl()
        {
            return (NativeApi.ButtonControl*)GetUiObject();
        }
        #endregion
    }
}
