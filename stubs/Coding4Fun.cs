// Stand-in for the Coding4Fun InputPrompt of Windows Phone 7: the prompt is the console, where
// the next line answers it and the end of input (the Back key) cancels it.
using System;
using System.Windows.Input;

namespace Coding4Fun.Phone.Controls
{
    public class InputPrompt
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public InputScope InputScope { get; set; }
        public event EventHandler<PopUpEventArgs<string, PopUpResult>> Completed;

        public void Show()
        {
            Console.WriteLine(Title);
            Console.WriteLine(Message);
            string line = Console.ReadLine();
            Completed?.Invoke(this, new PopUpEventArgs<string, PopUpResult>
            {
                Result = line,
                PopUpResult = line == null ? PopUpResult.Cancelled : PopUpResult.Ok
            });
        }
    }

    public class PopUpEventArgs<T, TPopUpResult> : EventArgs
    {
        public T Result { get; set; }
        public TPopUpResult PopUpResult { get; set; }
    }

    public enum PopUpResult
    {
        Ok,
        Cancelled
    }
}
