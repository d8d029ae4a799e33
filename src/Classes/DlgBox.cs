using System.Windows.Forms;

namespace Classes
{
    /// <summary>
    /// Реализация методов для отображения диалоговых окон Windows, обеспечивающая
    /// их позиционирование по центру основного окна приложения.
    /// </summary>
    public sealed class DlgBox
    {
        /// <summary>
        /// Запрет на создание экземпляров этого класса.
        /// </summary>
        private DlgBox()
        { }
        /// <summary>
        /// Плучение на основе указанного диалогового окна Windows и данных,
        /// связанных с его закрытием, в виде значения перечисления.
        /// </summary>
        /// <param name="dlg">Диалоговое окно Windows.</param>
        /// <returns>Одно из значений перечислимого типа.</returns>
        public static DialogResult ShowDialog(CommonDialog dlg)
        {
            // Установка инициализации перемещения диалогового окна в ожидание.
            CenterWindow centerWindow = new CenterWindow(System.IntPtr.Zero);
            // ShowDialog blocks until the dialog closes, so the dispose that follows runs after
            // the dialog has gone.
            DialogResult result = dlg.ShowDialog();
            // Обработка инициализации перемещения диалогового окна.
            centerWindow.Dispose();

            return result;
        }
        /// <summary>
        /// Плучение на основе указанного диалогового окна Windows, объекта
        /// класса, реализующего IWin32Window, который будет выступать в
        /// качестве родителя для отображения,и данных, связанных с закрытием
        /// диалогового окна, в виде значения перечисления.
        /// </summary>
        /// <param name="dlg"></param>
        /// <param name="owner"></param>
        /// <returns>Одно из значений перечислимого типа.</returns>
        public static DialogResult ShowDialog(CommonDialog dlg,
            IWin32Window owner)
        {
            // Получение дескриптора родительского окна.
            System.IntPtr hWndParent = (owner == null)
                ? System.IntPtr.Zero : owner.Handle;
            // Установка инициализации перемещения диалогового окна в ожидание.
            CenterWindow centerWindow = new CenterWindow(hWndParent);
            DialogResult result = dlg.ShowDialog(owner);
            // Обработка инициализации перемещения диалогового окна.
            centerWindow.Dispose();

            return result;
        }
        /// <summary>
        /// Получение на основе указанного объекта, производного от класса Form,
        /// значения перечислимого типа DialogResult (например DialogResult.OK,
        /// если нажата клавиша OK в диалоговом окне сообщения), которое
        /// описывает способ закрытия диалогового окна.
        /// </summary>
        /// <param name="form">Экземпляр диалогового окна.</param>
        /// <returns>Одно из значений перечислимого типа.</returns>
        public static DialogResult ShowDialog(Form form)
        {
            // Установка инициализации перемещения диалогового окна в ожидание.
            CenterWindow centerWindow = new CenterWindow(System.IntPtr.Zero);
            DialogResult result = form.ShowDialog();
            // Обработка инициализации перемещения диалогового окна.
            centerWindow.Dispose();

            return result;
        }
        /// <summary>
        /// Получение на основе указанного объекта, производного от класса Form,
        /// и окна, выступающего в качестве родителя для этого диалогового окна,
        /// значения перечислимого типа DialogResult (например DialogResult.OK,
        /// если пользователь нажимает клавишу OK в диалоговом окне сообщения),
        /// которое описывает способ закрытия диалогового окна.
        /// </summary>
        /// <param name="form"></param>
        /// <param name="owner"></param>
        /// <returns>Одно из значений перечислимого типа.</returns>
        public static DialogResult ShowDialog(Form form, IWin32Window owner)
        {
            // Получение дескриптора родительского окна.
            System.IntPtr hWndParent = (owner == null)
                ? System.IntPtr.Zero : owner.Handle;
            // Установка инициализации перемещения диалогового окна в ожидание.
            CenterWindow centerWindow = new CenterWindow(hWndParent);
            DialogResult result = form.ShowDialog(owner);
            // Обработка инициализации перемещения диалогового окна.
            centerWindow.Dispose();

            return result;
        }
    }
}
