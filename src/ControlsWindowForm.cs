using System;
using System.Collections.ObjectModel;
using System.Windows;
using NativeApi;
using tfui;
using SelroLia.Command;

namespace SelroLia.Dialogs
{
    /// <summary>
    /// Класс для создания формы свойства в линейке свойств, содержащий нативные контролы и кнопки, ориентированный на скрипты
    /// </summary>
    public sealed partial class ControlsWindowForm : PropertiesWindowFormBase, IDisposable
    {
        /// <summary>
        /// Конструктор с указанием идентификатора
        /// </summary>
        /// <param name="id">идентификатор</param>
        public ControlsWindowForm(string id)
            : this(id, null)
        {
        }

        /// <summary>
        /// Конструктор без параметров
        /// </summary>
        public ControlsWindowForm()
            : this(null)
        {
        }

        /// <summary>
        /// Контролы
        /// </summary>
        public Collection<BaseControl> Controls
        {
            get
            {
                Collection<BaseControl> result = GetMainGroup().Children;
                // GC.KeepAlive(this) after each call keeps the form reachable until the result is
                // obtained, so it cannot be finalized partway through the call.
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Заголовок
        /// </summary>
        public string Caption
        {
            get
            {
                string result = GetHostWnd().Label;
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                GetHostWnd().Label = value;
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Минимальная ширина
        /// </summary>
        public double MinWidth
        {
            get
            {
                double result = GetHostWnd().MinWidth;
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                var hostWnd = GetHostWnd();
                // Written to the host window's minimum width, which the getter reads back. hostWnd
                // is kept alive below so it cannot be collected while its handle is in use.
                hostWnd.MinWidth = value;
                GC.KeepAlive(hostWnd);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Минимальная высота
        /// </summary>
        public double MinHeight
        {
            get
            {
                double result = GetHostWnd().MinHeight;
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                var hostWnd = GetHostWnd();
                // Same pattern as MinWidth: the value goes to the minimum height, and hostWnd
                // stays reachable until the call returns.
                hostWnd.MinHeight = value;
                GC.KeepAlive(hostWnd);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Признак того, должна ли форма растягиваться по высоте линейки свойств или нет.
        /// true - растягивать
        /// false -  не растягивать
        /// </summary>
        public bool IsStretchHeight
        {
            get
            {
                // Only Fill reads as true; any other fill type, not just AutoSize, reads as false.
                bool result = (GetMainGroup().DefaultFillType == GroupControlFillType.Fill);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                // Setting false always writes AutoSize, whatever fill type was there before.
                GetMainGroup().DefaultFillType = (value ? GroupControlFillType.Fill : GroupControlFillType.AutoSize);
                GC.KeepAlive(this);
            }
        }

        internal HostWnd GetHostWnd()
        {
            // Every property reaches _form only through this method or GetMainGroup, so
            // GenerateFormView always runs before _form is dereferenced.
            GenerateFormView();
            HostWnd result = _form.GetHostWnd();
            GC.KeepAlive(this);
            return result;
        }

        internal GroupControl GetMainGroup()
        {
            GenerateFormView();
            GroupControl result = _form.GetMainGroup();
            GC.KeepAlive(this);
            return result;
        }
        #region Связанное с IDisposable

        protected void Dispose(bool disposing)
        {
            // Explicit disposal releases the inner form. The other path leaves the base finalizer
            // to the runtime, which runs it on its own.
            if (disposing)
            {
                DisposeCore();
                return;
            }
        }

        public sealed override void Dispose()
        {
            Dispose(true);
            // Finalization is suppressed only after cleanup, so a throw in DisposeCore leaves the
            // finalizer in place.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        private void DisposeCore()
        {
            // A null _form is skipped, and disposal then releases nothing.
            if (_form != null)
            {
                _form.Dispose();
            }
            GC.KeepAlive(this);
        }
        #endregion

        private InternalForm _form;
    }
}
