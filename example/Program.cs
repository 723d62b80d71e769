// Plays the hosted control's part, as AxHost cannot host it here: makes the sink for the control and
// calls it as the control would, printing what each handler receives.
namespace AxDYNAMICWEBTWAINCTRLLib.Example
{
        public static class Program
        {
            public static void Main()
            {
                AxDynamicWebTwain control = new AxDynamicWebTwain();
                // Handlers are attached before any sink call, since a callback made before a
                // handler is added does not reach that handler.
                control.OnPreAllTransfers += (sender, e) => System.Console.WriteLine("OnPreAllTransfers");
                control.OnPreTransfer += (sender, e) => System.Console.WriteLine("OnPreTransfer");
                control.OnPostTransfer += (sender, e) => System.Console.WriteLine("OnPostTransfer");
                control.OnPostAllTransfers += (sender, e) => System.Console.WriteLine("OnPostAllTransfers");
                control.OnMouseClick += (sender, e) => System.Console.WriteLine("OnMouseClick: image " + e.sImageIndex);
                control.OnImageAreaSelected += (sender, e) => System.Console.WriteLine("OnImageAreaSelected: image " + e.sImageIndex + ", left " + e.left + ", top " + e.top + ", right " + e.right + ", bottom " + e.bottom);
                control.OnInternetTransferPercentage += (sender, e) =>
                {
                    System.Console.WriteLine("OnInternetTransferPercentage: " + e.sPercent + "%, cancelling");
                    // Setting pbCancel here is what the sink hands back through its out parameter,
                    // so the call with 40 below leaves pbCancel true and the last line prints
                    // True.
                    e.pbCancel = true;
                };

                AxDynamicWebTwainEventMulticaster sink = new AxDynamicWebTwainEventMulticaster(control);
                // The four transfer callbacks print their names in this call order.
                sink.OnPreAllTransfers();
                sink.OnPreTransfer();
                sink.OnPostTransfer();
                sink.OnPostAllTransfers();
                // The short argument is the image index, so this prints "OnMouseClick: image 0".
                sink.OnMouseClick(0);
                // Arguments are image index, left, top, right and bottom, so this prints image 0,
                // left 10, top 20, right 110, bottom 220.
                sink.OnImageAreaSelected(0, 10, 20, 110, 220);
                bool pbCancel;
                sink.OnInternetTransferPercentage(40, out pbCancel);
                System.Console.WriteLine("The control is told to cancel: " + pbCancel);
            }
        }
}
