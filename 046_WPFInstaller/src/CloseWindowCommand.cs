using WPFFramework;

namespace WPFInstaller
{
    /// <summary>
    ///     <see cref="CloseWindowCommand" /> invokes <see cref="ICloseable.RaiseRequestClose" /> if the current dialog claims
    ///     to be closeable
    /// </summary>
    public class CloseWindowCommand : BaseCommand<ICloseable>
    {
        /// <summary>
        /// Asks the dialog to close only when the parameter implements ICloseable; otherwise
        /// nothing happens.
        /// </summary>
        public override void Execute(object parameter)
        {
            ICloseable dialog = parameter as ICloseable;
            dialog?.RaiseRequestClose();
        }
    }
}
