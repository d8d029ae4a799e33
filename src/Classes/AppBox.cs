using System;
using System.Windows.Forms;

namespace Classes
{
    /// <summary>
    /// Класс, реализующий диалоговое окно класса MessageBox, обеспечивающее
    /// его позиционирование по центру основного окна приложения.
    /// </summary>
    public sealed class AppBox
    {
        /// <summary>
        /// Запрет на создание экземпляров этого класса.
        /// </summary>
        private AppBox()
        { }
        /// <summary>
        /// Отображает окно сообщения с указанным текстом.
        /// </summary>
        /// <param name="text">Текст отображения в окне.</param>
        /// <returns></returns>
        public static DialogResult Show(string text)
        {
            // Установка инициализации перемещения диалогового окна в ожидание.
            CenterWindow centerWindow = new CenterWindow(System.IntPtr.Zero);
            string caption = Application.ProductName;

            DialogResult result = MessageBox.Show(text, caption);
            // Обработка инициализации перемещения диалогового окна.
            centerWindow.Dispose();

            return result;
        }
        /// <summary>
        /// Отображает окно сообщения с указанным текстом, который будет
        /// содержать объект, производный от класса IWin32Window, отображаемый
        /// в окне сообщения в качестве владельца. Это значение может равняться
        /// null.
        /// </summary>
        /// <param name="owner">Объект класса, производного от IWin32Window,
        /// отображаемый в окне сообщения в качестве владельца</param>
        /// <param name="text">Текст отображения в окне.</param>
        /// <returns>Еще перегруженный экземпляр Show.</returns>
        public static DialogResult Show(IWin32Window owner, string text)
        {
            // Получение дескриптора родительского окна.
            System.IntPtr hWndParent = (owner == null)
                ? System.IntPtr.Zero : owner.Handle;
            // Установка инициализации перемещения диалогового окна в ожидание.
            CenterWindow centerWindow = new CenterWindow(hWndParent);
            string caption = Application.ProductName;

            DialogResult result = MessageBox.Show(owner, text, caption);
            // Обработка инициализации перемещения диалогового окна.
            centerWindow.Dispose();

            return result;
        }
        /// <summary>
        /// Отображает окно сообщения с указанным текстом, заголовком и ipkt
        /// кнопками.
        /// </summary>
        /// <param name="text">Текст отображения в окне.</param>
        /// <param name="buttons">Одно из значений MessageBoxButtons, которое
        /// описывает, какие кнопки отображаются в окне сообщения.</param>
        /// <returns>Еще перегруженный экземпляр Show.</returns>
        public static DialogResult Show(string text, MessageBoxButtons buttons)
        {
            // Установка инициализации перемещения диалогового окна в ожидание.
            CenterWindow centerWindow = new CenterWindow(System.IntPtr.Zero);
            // The caption is fixed to the product name; only the text and buttons come from the
            // caller.
            string caption = Application.ProductName;

            DialogResult result = MessageBox.Show(text, caption, buttons);
            // Обработка инициализации перемещения диалогового окна.
            centerWindow.Dispose();

            return result;
        }
        /// <summary>
        /// Отображает окно сообщения с указанным текстом, заголовком, объектом,
        /// производным от IWin32Window, отображаемым в окне сообщения в
        /// качестве владельца (это значение может равняться null), и ipkt
        /// кнопками.
        /// </summary>
        /// <param name="owner">Объект класса, производного от IWin32Window,
        /// отображаемый в окне сообщения в качестве владельца</param>
        /// <param name="text">Текст отображения в окне.</param>
        /// <param name="buttons">Одно из значений MessageBoxButtons, которое
        /// описывает, какие кнопки отображаются в окне сообщения.</param>
        /// <returns>Еще перегруженный экземпляр Show.</returns>
        public static DialogResult Show(IWin32Window owner, string text, MessageBoxButtons buttons)
        {
            // Получение дескриптора родительского окна.
            System.IntPtr hWndParent = (owner == null)
                ? System.IntPtr.Zero : owner.Handle;
            // Установка инициализации перемещения диалогового окна в ожидание.
            CenterWindow centerWindow = new CenterWindow(hWndParent);
            string caption = Application.ProductName;

            // The owner is passed both to CenterWindow and to MessageBox.Show.
            DialogResult result = MessageBox.Show(owner, text, caption, buttons);
            // Обработка инициализации перемещения диалогового окна.
            centerWindow.Dispose();

            return result;
        }
        /// <summary>
        /// Отображает окно сообщения с указанным текстом, заголовком, ipkt
        /// кнопками и иконкой.
        /// </summary>
        /// <param name="text">Текст отображения в окне.</param>
        /// <param name="buttons">Одно из значений MessageBoxButtons, которое
        /// описывает, какие кнопки отображаются в окне сообщения.</param>
        /// <param name="icon">Одно из значений MessageBoxIcon, которое
        /// описывает, какая иконка будет отображаться в окне сообщения.</param>
        /// <returns>Еще перегруженный экземпляр Show.</returns>
        public static DialogResult Show(string text, MessageBoxButtons buttons,
            MessageBoxIcon icon)
        {
            // Установка инициализации перемещения диалогового окна в ожидание.
            CenterWindow centerWindow = new CenterWindow(System.IntPtr.Zero);
            string caption = Application.ProductName;

            // The icon is passed through; the caption is still the product name.
            DialogResult result = MessageBox.Show(text, caption, buttons, icon);
            // Обработка инициализации перемещения диалогового окна.
            centerWindow.Dispose();

            return result;
        }
        /// <summary>
        /// Отображает окно сообщения с указанным текстом, заголовком, объектом,
        /// производным от IWin32Window, отображаемым в окне сообщения в
        /// качестве владельца (это значение может равняться null), ipkt
        /// кнопками и иконкой.
        /// </summary>
        /// <param name="owner">Объект класса, производного от IWin32Window,
        /// отображаемый в окне сообщения в качестве владельца</param>
        /// <param name="text">Текст отображения в окне.</param>
        /// <param name="buttons">Одно из значений MessageBoxButtons, которое
        /// описывает, какие кнопки отображаются в окне сообщения.</param>
        /// <param name="icon">Одно из значений MessageBoxIcon, которое
        /// описывает, какая иконка будет отображаться в окне сообщения.</param>
        /// <returns>Еще перегруженный экземпляр Show.</returns>
        public static DialogResult Show(IWin32Window owner, string text,
            MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Получение дескриптора родительского окна.
            System.IntPtr hWndParent = (owner == null)
                ? System.IntPtr.Zero : owner.Handle;
            // Установка инициализации перемещения диалогового окна в ожидание.
            CenterWindow centerWindow = new CenterWindow(hWndParent);
            string caption = Application.ProductName;

            // The same pass-through as the overload without an owner, with the owner added.
            DialogResult result = MessageBox.Show(owner, text, caption, buttons, icon);
            // Обработка инициализации перемещения диалогового окна.
            centerWindow.Dispose();

            return result;
        }
        /// <summary>
        /// Отображает окно сообщения с указанным текстом, заголовком, ipkt
        /// кнопками, иконкой и выбранной по умолчанию кнопкой.
        /// </summary>
        /// <param name="text">Текст отображения в окне.</param>
        /// <param name="buttons">Одно из значений MessageBoxButtons, которое
        /// описывает, какие кнопки отображаются в окне сообщения.</param>
        /// <param name="icon">Одно из значений MessageBoxIcon, которое
        /// описывает, какая иконка будет отображаться в окне сообщения.</param>
        /// <param name="defaultButton">Одно из значений MessageBoxDefaultButton,
        /// которое описывает, какая кнопка в окне окне сообщения является кнопкой
        /// по умолчанию.</param>
        /// <returns>Еще перегруженный экземпляр Show.</returns>
        public static DialogResult Show(string text, MessageBoxButtons buttons,
            MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            // Установка инициализации перемещения диалогового окна в ожидание.
            CenterWindow centerWindow = new CenterWindow(System.IntPtr.Zero);
            string caption = Application.ProductName;
            // The default button is passed through with the fixed caption.
            DialogResult result = MessageBox.Show(text, caption, buttons,
                icon, defaultButton);
            // Обработка инициализации перемещения диалогового окна.
            centerWindow.Dispose();

            return result;
        }
        /// <summary>
        /// Отображает окно сообщения с указанным текстом, заголовком, объектом,
        /// производным от IWin32Window, отображаемым в окне сообщения в
        /// качестве владельца (это значение может равняться null), ipkt
        /// кнопками, иконкой и выбранной по умолчанию кнопкой.
        /// </summary>
        /// <param name="owner">Объект класса, производного от IWin32Window,
        /// отображаемый в окне сообщения в качестве владельца</param>
        /// <param name="text">Текст отображения в окне.</param>
        /// <param name="buttons">Одно из значений MessageBoxButtons, которое
        /// описывает, какие кнопки отображаются в окне сообщения.</param>
        /// <param name="icon">Одно из значений MessageBoxIcon, которое
        /// описывает, какая иконка будет отображаться в окне сообщения.</param>
        /// <param name="defaultButton">Одно из значений MessageBoxDefaultButton,
        /// которое описывает, какая кнопка в окне окне сообщения является кнопкой
        /// по умолчанию.</param>
        /// <returns>Еще перегруженный экземпляр Show.</returns>
        public static DialogResult Show(IWin32Window owner, string text,
            MessageBoxButtons buttons, MessageBoxIcon icon,
            MessageBoxDefaultButton defaultButton)
        {
            // Получение дескриптора родительского окна.
            System.IntPtr hWndParent = (owner == null)
                ? System.IntPtr.Zero : owner.Handle;
            // Установка инициализации перемещения диалогового окна в ожидание.
            CenterWindow centerWindow = new CenterWindow(hWndParent);
            string caption = Application.ProductName;

            // The owner, buttons, icon and default button are passed through; the caption is still
            // fixed.
            DialogResult result = MessageBox.Show(owner, text, caption,
                buttons, icon, defaultButton);
            // Обработка инициализации перемещения диалогового окна.
            centerWindow.Dispose();

            return result;
        }
        /// <summary>
        /// Отображает окно сообщения с указанным текстом, заголовком, ipkt
        /// кнопками, иконкой, выбранной по умолчанию кнопкой и параметрами,
        /// задающими, локализован ли текст отображения и где располагается окно
        /// сообщения.
        /// </summary>
        /// <param name="text">Текст отображения в окне.</param>
        /// <param name="buttons">Одно из значений MessageBoxButtons, которое
        /// описывает, какие кнопки отображаются в окне сообщения.</param>
        /// <param name="icon">Одно из значений MessageBoxIcon, которое
        /// описывает, какая иконка будет отображаться в окне сообщения.</param>
        /// <param name="defaultButton">Одно из значений MessageBoxDefaultButton,
        /// которое описывает, какая кнопка в окне окне сообщения является кнопкой
        /// по умолчанию.</param>
        /// <param name="options">Одно из значений MessageBoxOptions, которое
        /// описывает, как отображается и читается сообщение.</param>
        /// <returns>Еще перегруженный экземпляр Show.</returns>
        public static DialogResult Show(string text, MessageBoxButtons buttons,
            MessageBoxIcon icon, MessageBoxDefaultButton defaultButton,
            MessageBoxOptions options)
        {
            // Установка инициализации перемещения диалогового окна в ожидание.
            CenterWindow centerWindow = new CenterWindow(System.IntPtr.Zero);
            string caption = Application.ProductName;
            // Options are passed through with the fixed product-name caption.
            DialogResult result = MessageBox.Show(text, caption, buttons,
                icon, defaultButton, options);
            // Обработка инициализации перемещения диалогового окна.
            centerWindow.Dispose();

            return result;
        }
        /// <summary>
        /// Отображает окно сообщения с указанным текстом, заголовком, объектом,
        /// производным от IWin32Window, отображаемым в окне сообщения в
        /// качестве владельца (это значение может равняться null), ipkt
        /// кнопками, иконкой, выбранной по умолчанию кнопкой и параметрами,
        /// задающими, локализован ли текст отображения и где располагается окно
        /// сообщения.
        /// </summary>
        /// <param name="owner">Объект класса, производного от IWin32Window,
        /// отображаемый в окне сообщения в качестве владельца</param>
        /// <param name="text">Текст отображения в окне.</param>
        /// <param name="buttons">Одно из значений MessageBoxButtons, которое
        /// описывает, какие кнопки отображаются в окне сообщения.</param>
        /// <param name="icon">Одно из значений MessageBoxIcon, которое
        /// описывает, какая иконка будет отображаться в окне сообщения.</param>
        /// <param name="defaultButton">Одно из значений MessageBoxDefaultButton,
        /// которое описывает, какая кнопка в окне окне сообщения является кнопкой
        /// по умолчанию.</param>
        /// <param name="options">Одно из значений MessageBoxOptions, которое
        /// описывает, как отображается и читается сообщение.</param>
        /// <returns>Еще перегруженный экземпляр Show.</returns>
        public static DialogResult Show(IWin32Window owner, string text,
            MessageBoxButtons buttons, MessageBoxIcon icon,
            MessageBoxDefaultButton defaultButton, MessageBoxOptions options)
        {
            // Получение дескриптора родительского окна.
            System.IntPtr hWndParent = (owner == null)
                ? System.IntPtr.Zero : owner.Handle;
            // Установка инициализации перемещения диалогового окна в ожидание.
            CenterWindow centerWindow = new CenterWindow(hWndParent);
            string caption = Application.ProductName;

            // With an owner set, MessageBox.Show throws for the service-notification and
            // desktop-only options. CenterWindow is disposed only when Show returns normally.
            DialogResult result = MessageBox.Show(owner, text, caption,
                buttons, icon, defaultButton, options);
            // Обработка инициализации перемещения диалогового окна.
            centerWindow.Dispose();

            return result;
        }
    }
}
