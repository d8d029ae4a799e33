using System;
using System.Windows.Forms;

namespace Classes
{
    /// <summary>
    /// Класс, реализующий диалоговое окно класса MessageBox, обеспечивающее
    /// его позиционирование по центру основного окна приложения.
    /// </summary>
    public sealed class MsgBox
    {
        /// <summary>
        /// Запрет на создание экземпляров этого класса.
        /// </summary>
        private MsgBox()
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
            // The caption is always the application's product name when the caller does not supply
            // one.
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

            // Here the owner is passed both to CenterWindow and to MessageBox.Show, unlike DlgBox,
            // which gives it only to CenterWindow.
            DialogResult result = MessageBox.Show(owner, text, caption);
            // Обработка инициализации перемещения диалогового окна.
            centerWindow.Dispose();

            return result;
        }
        /// <summary>
        /// Отображает окно сообщения с указанным текстом и заголовком.
        /// </summary>
        /// <param name="text">Текст отображения в окне.</param>
        /// <param name="caption">Текст заголовка окна.</param>
        /// <returns>Еще перегруженный экземпляр Show.</returns>
        public static DialogResult Show(string text, string caption)
        {
            // Установка инициализации перемещения диалогового окна в ожидание.
            CenterWindow centerWindow = new CenterWindow(System.IntPtr.Zero);
            // The caller's caption is used as given, including null or empty.
            DialogResult result = MessageBox.Show(text, caption);
            // Обработка инициализации перемещения диалогового окна.
            centerWindow.Dispose();

            return result;
        }
        /// <summary>
        /// Отображает окно сообщения с указанным текстом, заголовком и объектом,
        /// производным от IWin32Window, отображаемым в окне сообщения в качестве
        /// владельца. Это значение может равняться null.
        /// </summary>
        /// <param name="owner">Объект класса, производного от IWin32Window,
        /// отображаемый в окне сообщения в качестве владельца</param>
        /// <param name="text">Текст отображения в окне.</param>
        /// <param name="caption">Текст заголовка окна.</param>
        /// <returns>Еще перегруженный экземпляр Show.</returns>
        public static DialogResult Show(IWin32Window owner, string text, string caption)
        {
            // Получение дескриптора родительского окна.
            System.IntPtr hWndParent = (owner == null)
                ? System.IntPtr.Zero : owner.Handle;
            // Установка инициализации перемещения диалогового окна в ожидание.
            CenterWindow centerWindow = new CenterWindow(hWndParent);

            // Same order as the other overloads, with the caller's caption passed through
            // unchanged.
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
        /// <param name="caption">Текст заголовка окна.</param>
        /// <param name="buttons">Одно из значений MessageBoxButtons, которое
        /// описывает, какие кнопки отображаются в окне сообщения.</param>
        /// <returns>Еще перегруженный экземпляр Show.</returns>
        public static DialogResult Show(string text, string caption,
            MessageBoxButtons buttons)
        {
            // Установка инициализации перемещения диалогового окна в ожидание.
            CenterWindow centerWindow = new CenterWindow(System.IntPtr.Zero);

            // Buttons are passed through; the returned DialogResult tells which one was pressed.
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
        /// <param name="caption">Текст заголовка окна.</param>
        /// <param name="buttons">Одно из значений MessageBoxButtons, которое
        /// описывает, какие кнопки отображаются в окне сообщения.</param>
        /// <returns>Еще перегруженный экземпляр Show.</returns>
        public static DialogResult Show(IWin32Window owner, string text,
            string caption, MessageBoxButtons buttons)
        {
            // Получение дескриптора родительского окна.
            System.IntPtr hWndParent = (owner == null)
                ? System.IntPtr.Zero : owner.Handle;
            // Установка инициализации перемещения диалогового окна в ожидание.
            CenterWindow centerWindow = new CenterWindow(hWndParent);

            // The owner overload with buttons follows the same create, show, dispose order.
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
        /// <param name="caption">Текст заголовка окна.</param>
        /// <param name="buttons">Одно из значений MessageBoxButtons, которое
        /// описывает, какие кнопки отображаются в окне сообщения.</param>
        /// <param name="icon">Одно из значений MessageBoxIcon, которое
        /// описывает, какая иконка будет отображаться в окне сообщения.</param>
        /// <returns>Еще перегруженный экземпляр Show.</returns>
        public static DialogResult Show(string text, string caption,
            MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Установка инициализации перемещения диалогового окна в ожидание.
            CenterWindow centerWindow = new CenterWindow(System.IntPtr.Zero);
            // The icon is passed straight to MessageBox.Show; CenterWindow does not depend on it.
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
        /// <param name="caption">Текст заголовка окна.</param>
        /// <param name="buttons">Одно из значений MessageBoxButtons, которое
        /// описывает, какие кнопки отображаются в окне сообщения.</param>
        /// <param name="icon">Одно из значений MessageBoxIcon, которое
        /// описывает, какая иконка будет отображаться в окне сообщения.</param>
        /// <returns>Еще перегруженный экземпляр Show.</returns>
        public static DialogResult Show(IWin32Window owner, string text,
            string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Получение дескриптора родительского окна.
            System.IntPtr hWndParent = (owner == null)
                ? System.IntPtr.Zero : owner.Handle;
            // Установка инициализации перемещения диалогового окна в ожидание.
            CenterWindow centerWindow = new CenterWindow(hWndParent);

            // The owner is used both for the handle given to CenterWindow and as the box's owner.
            DialogResult result = MessageBox.Show(owner, text,
                caption, buttons, icon);
            // Обработка инициализации перемещения диалогового окна.
            centerWindow.Dispose();

            return result;
        }
        /// <summary>
        /// Отображает окно сообщения с указанным текстом, заголовком, ipkt
        /// кнопками, иконкой и выбранной по умолчанию кнопкой.
        /// </summary>
        /// <param name="text">Текст отображения в окне.</param>
        /// <param name="caption">Текст заголовка окна.</param>
        /// <param name="buttons">Одно из значений MessageBoxButtons, которое
        /// описывает, какие кнопки отображаются в окне сообщения.</param>
        /// <param name="icon">Одно из значений MessageBoxIcon, которое
        /// описывает, какая иконка будет отображаться в окне сообщения.</param>
        /// <param name="defaultButton">Одно из значений MessageBoxDefaultButton,
        /// которое описывает, какая кнопка в окне окне сообщения является кнопкой
        /// по умолчанию.</param>
        /// <returns>Еще перегруженный экземпляр Show.</returns>
        public static DialogResult Show(string text, string caption,
            MessageBoxButtons buttons, MessageBoxIcon icon,
            MessageBoxDefaultButton defaultButton)
        {
            // Установка инициализации перемещения диалогового окна в ожидание.
            CenterWindow centerWindow = new CenterWindow(System.IntPtr.Zero);
            // The default button is passed straight to MessageBox.Show.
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
        /// <param name="caption">Текст заголовка окна.</param>
        /// <param name="buttons">Одно из значений MessageBoxButtons, которое
        /// описывает, какие кнопки отображаются в окне сообщения.</param>
        /// <param name="icon">Одно из значений MessageBoxIcon, которое
        /// описывает, какая иконка будет отображаться в окне сообщения.</param>
        /// <param name="defaultButton">Одно из значений MessageBoxDefaultButton,
        /// которое описывает, какая кнопка в окне окне сообщения является кнопкой
        /// по умолчанию.</param>
        /// <returns>Еще перегруженный экземпляр Show.</returns>
        public static DialogResult Show(IWin32Window owner, string text,
            string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
            MessageBoxDefaultButton defaultButton)
        {
            // Получение дескриптора родительского окна.
            System.IntPtr hWndParent = (owner == null)
                ? System.IntPtr.Zero : owner.Handle;
            // Установка инициализации перемещения диалогового окна в ожидание.
            CenterWindow centerWindow = new CenterWindow(hWndParent);

            // The same pass-through as the overload without an owner, with the owner added.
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
        /// <param name="caption">Текст заголовка окна.</param>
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
        public static DialogResult Show(string text, string caption,
            MessageBoxButtons buttons, MessageBoxIcon icon,
            MessageBoxDefaultButton defaultButton, MessageBoxOptions options)
        {
            // Установка инициализации перемещения диалогового окна в ожидание.
            CenterWindow centerWindow = new CenterWindow(System.IntPtr.Zero);
            // Options such as right-to-left reading are passed straight to MessageBox.Show;
            // CenterWindow is still created first.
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
        /// <param name="caption">Текст заголовка окна.</param>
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
            string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
            MessageBoxDefaultButton defaultButton, MessageBoxOptions options)
        {
            // Получение дескриптора родительского окна.
            System.IntPtr hWndParent = (owner == null)
                ? System.IntPtr.Zero : owner.Handle;
            // Установка инициализации перемещения диалогового окна в ожидание.
            CenterWindow centerWindow = new CenterWindow(hWndParent);

            // With an owner set, MessageBox.Show does not accept the service-notification and
            // desktop-only options and throws for them. CenterWindow is disposed either way.
            DialogResult result;
            try
            {
                result = MessageBox.Show(owner, text, caption,
                    buttons, icon, defaultButton, options);
            }
            finally
            {
                // Обработка инициализации перемещения диалогового окна.
                centerWindow.Dispose();
            }

            return result;
        }
    }
}
