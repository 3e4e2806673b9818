using System;
using System.Collections.Generic;
using SelroLia.Command;

namespace SelroLia.Dialogs
{
    /// <summary>
    /// Класс для создания организации одной страницы внутри одного модального окна линейки свойств
    /// </summary>
    public class ModalDialogPage
    {
        /// <summary>
        /// Конструктор с указанием заголовка и формы страницы
        /// </summary>
        /// <param name="title">заголовок страницы</param>
        /// <param name="form"> форма страницы</param>
        public ModalDialogPage(string title, PropertiesWindowFormBase form)
        {
            _forms = new List<PropertiesWindowFormBase>();
            _title = title;
            // A null form yields a page with no forms, not a list holding null.
            if (form != null)
            {
                _forms.Add(form);
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Конструктор с указанием формы страницы, заголовок формируется автоматически, если он не указан вручную
        /// </summary>
        /// <param name="form">форма страницы</param>
        public ModalDialogPage(PropertiesWindowFormBase form)
            : this(null, form)
        {
        }

        /// <summary>
        /// Конструктор с указанием заголовка
        /// </summary>
        /// <param name="title">заголовок</param>
        public ModalDialogPage(string title)
            : this(title, null)
        {
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public ModalDialogPage()
            : this(null, null)
        {
        }

        /// <summary>
        /// Формы страницы
        /// </summary>
        public IList<PropertiesWindowFormBase> Forms
        {
            get
            {
                // The live list is returned, so adding or removing forms changes this page
                // directly.
                return _forms;
            }
        }

        /// <summary>
        /// заголовок
        /// </summary>
        public string Title
        {
            get
            {
                // Falls back to the caption of the first form, but only when that form is a
                // ControlsWindowForm. Other form types leave the title as it is.
                if (string.IsNullOrEmpty(_title) && _forms.Count > 0)
                {
                    var form = _forms[0] as ControlsWindowForm;
                    if (form != null)
                    {
                        // The caption is cached into _title, so later caption changes are not seen
                        // until Title is set to null or empty. Reading Caption also generates that
                        // form's view.
                        _title = form.Caption;
                    }
                }
                GC.KeepAlive(this);
                return _title;
            }
                set
            {
                _title = value;
            }
        }

        internal List<PropertiesWindowFormBase> _forms;
        internal string _title;
    }

    /// <summary>
    /// Класс для создания организации одного модального окна линейки свойств c 1 или несколькими страницами
    /// </summary>
    public class ModalDialog
    {
        /// <summary>
        /// Конструктор с указанием заголовка и формы страницы
        /// </summary>
        /// <param name="title">заголовок  окна</param>
        /// <param name="form"> форма для первой страницы</param>
        public ModalDialog(string title, PropertiesWindowFormBase form)
        {
            _pages = new List<ModalDialogPage>();
            _title = title;
            if (form != null)
            {
                // The page gets no title of its own, so it takes its title from the form's
                // caption.
                _pages.Add(new ModalDialogPage(form));
            }
            // Always created, so ObjectDefaultParametersControl is non-null unless a caller
            // assigns null.
            _defaultParametersControl = new DefaultParametersControl();
        }

        /// <summary>
        /// Конструктор с указанием формы страницы, заголовок формируется автоматически, если он не указан вручную
        /// </summary>
        /// <param name="form">форма страницы</param>
        public ModalDialog(PropertiesWindowFormBase form):this(null, form)
        {
        }

        /// <summary>
        /// Конструктор с указанием заголовка
        /// </summary>
        /// <param name="title">заголовок</param>
        public ModalDialog(string title)
        : this(title, null)
        {
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public ModalDialog()
            : this(null, null)
        {
        }

        /// <summary>
        /// Страницы модального окна
        /// </summary>
        public IList<ModalDialogPage> Pages
        {
            get
            {
                // The live list is returned. A page added later takes part in the title fallback
                // only while _title is still null or empty.
                return _pages;
            }
        }

        /// <summary>
        /// Индекс страницы, на которую необходимо перейти при следующем открытии окна (можно без перезагрузки модельки)
        /// </summary>
        public int CurrentPageIndex
        {
            get
            {
                return _index;
            }
            set
            {
                // Stored as is. The default -1 and values outside Pages are not rejected here.
                _index = value;
            }
        }

        /// <summary>
        /// Заголовок всего окна, С заголовком отдельной страницы - страницы
        /// </summary>
        public string Title
        {
            get
            {
                // Falls back to the first page's Title, which may in turn fall back to that page's
                // first form caption. For example, an untitled dialog whose first page holds an
                // untitled ControlsWindowForm captioned "Hole" reports "Hole".
                if (string.IsNullOrEmpty(_title) && _pages.Count > 0)
                {
                    // Cached like the page title, so later changes to the page or its forms are
                    // not seen while _title is non-empty.
                    _title = _pages[0].Title;
                }
                GC.KeepAlive(this);
                return _title;
            }
            set
            {
                _title = value;
            }
        }

        internal List<ModalDialogPage> _pages;
        internal string _title;
        internal int _index = -1;
        internal DefaultParametersControl _defaultParametersControl;
        /// <summary>
        /// Контрол упарвления параметрами по умочанию - для кнопок загрузить по умолчанию и сохранить значения по умолчанию
        /// </summary>
        public DefaultParametersControl ObjectDefaultParametersControl
        {
            get => _defaultParametersControl;
            set => _defaultParametersControl = value;
        }
    }
}
