/*
 * Wraps view-model methods as ICommand objects for WPF bindings: the plain form runs a
 * parameterless action, and the generic form passes the view's command parameter converted to T.
 * With no canExecute delegate, the command is always enabled. CanExecuteChanged is tied to
 * CommandManager.RequerySuggested, so WPF re-queries CanExecute by itself.
 */
using System;
using System.Windows.Input;

namespace MivoLix.ViewModels
{
    /// <summary>
    /// A command that runs a view model's method, bound from the views through ICommand.
    /// </summary>
    public class DelegateCommand : ICommand
    {
        private readonly Action m_execute;
        private readonly Func<bool> m_canExecute;

        public DelegateCommand(Action execute)
            : this(execute, null)
        {
        }

        public DelegateCommand(Action execute, Func<bool> canExecute)
        {
            m_execute = execute;
            m_canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            // Handlers go to CommandManager.RequerySuggested, which WPF raises after input and
            // focus changes; the class has no method of its own to raise the event.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return m_canExecute == null || m_canExecute();
        }

        public void Execute(object parameter)
        {
            m_execute();
        }
    }

    /// <summary>
    /// A command whose method takes the command parameter of the view.
    /// </summary>
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> m_execute;
        private readonly Func<T, bool> m_canExecute;

        public DelegateCommand(Action<T> execute, Func<T, bool> canExecute)
        {
            m_execute = execute;
            m_canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return m_canExecute == null || m_canExecute(Cast(parameter));
        }

        public void Execute(object parameter)
        {
            m_execute(Cast(parameter));
        }

        /// <summary>
        /// Converts the binding parameter: null gives default(T), and a value already of type T is
        /// cast. Anything else is parsed from its text as a member name of T, so a CommandParameter
        /// "Edit" becomes the Edit member of an enum T. Enum.Parse throws when T is not an enum.
        /// </summary>
        private static T Cast(object parameter)
        {
            if (parameter == null)
            {
                return default(T);
            }
            if (parameter is T)
            {
                return (T)parameter;
            }
            return (T)Enum.Parse(typeof(T), parameter.ToString());
        }
    }
}
