/*
 * Checks that each callback made on the event multicaster raises the control's matching event,
 * with the control as sender, in call order and with its arguments passed through unchanged. xUnit
 * builds a new instance of the class for each test, so every test gets its own control, sink and
 * empty seen list, and the control is disposed through Dispose afterwards. Handlers write what
 * they receive into seen, and the assertions compare that list in order. The two percentage tests
 * also check what flows back to the caller through the out and ref parameters.
 */
using System.Collections.Generic;
using Xunit;

namespace AxDYNAMICWEBTWAINCTRLLib.Tests
{
        /// <summary>
        /// Each test plays the hosted control's part: it makes the sink for the control, as CreateSink
        /// does, and calls the sink's callbacks.
        /// </summary>
        public class AxDynamicWebTwainTests : System.IDisposable
        {
            private readonly AxDynamicWebTwain control = new AxDynamicWebTwain();
            /// <summary>
            /// Assigned in the constructor rather than inline, because a field initializer cannot
            /// refer to the instance field control.
            /// </summary>
            private readonly AxDynamicWebTwainEventMulticaster sink;
            private readonly List<string> seen = new List<string>();

            public AxDynamicWebTwainTests()
            {
                sink = new AxDynamicWebTwainEventMulticaster(control);
            }

            public void Dispose()
            {
                control.Dispose();
            }

            /// <summary>
            /// Tags each entry with whether the sender is this control, so an event raised with any
            /// other sender yields "from elsewhere" and breaks the expected list.
            /// </summary>
            private System.EventHandler Record(string name)
            {
                return (sender, e) => seen.Add(name + (sender == control ? " from control" : " from elsewhere"));
            }

            [Fact]
            public void TransferCallbacksRaiseTheirOwnEventsWithTheControlAsSender()
            {
                control.OnPreAllTransfers += Record("PreAll");
                control.OnPreTransfer += Record("Pre");
                control.OnPostTransfer += Record("Post");
                control.OnPostAllTransfers += Record("PostAll");
                control.OnTransferError += Record("Error");
                control.OnTransferCancelled += Record("Cancelled");

                sink.OnPreAllTransfers();
                sink.OnPreTransfer();
                sink.OnPostTransfer();
                sink.OnPostAllTransfers();
                sink.OnTransferError();
                sink.OnTransferCancelled();

                // Assert.Equal compares the sequences in order, so this checks both that each
                // callback reaches its own event and that the order of calls is kept.
                Assert.Equal(new[] { "PreAll from control", "Pre from control", "Post from control", "PostAll from control", "Error from control", "Cancelled from control" }, seen);
            }

            [Fact]
            public void PointerAndViewCallbacksRaiseTheirOwnEventsWithTheImageIndex()
            {
                control.OnMouseClick += (sender, e) => seen.Add("Click " + e.sImageIndex);
                control.OnMouseMove += (sender, e) => seen.Add("Move " + e.sImageIndex);
                control.OnMouseRightClick += (sender, e) => seen.Add("RightClick " + e.sImageIndex);
                control.OnMouseDoubleClick += (sender, e) => seen.Add("DoubleClick " + e.sImageIndex);
                control.OnTopImageInTheViewChanged += (sender, e) => seen.Add("TopImage " + e.sImageIndex);
                control.OnImageAreaDeselected += (sender, e) => seen.Add("Deselected " + e.sImageIndex);

                sink.OnMouseClick(1);
                sink.OnMouseMove(2);
                sink.OnMouseRightClick(3);
                sink.OnMouseDoubleClick(4);
                sink.OnTopImageInTheViewChanged(5);
                // A negative index comes through as -6, showing the short value is passed on
                // unchanged.
                sink.OnImageAreaDeselected(-6);

                Assert.Equal(new[] { "Click 1", "Move 2", "RightClick 3", "DoubleClick 4", "TopImage 5", "Deselected -6" }, seen);
            }

            [Fact]
            public void AreaSelectionArrivesUncheckedEvenWhenLeftIsPastRight()
            {
                control.OnImageAreaSelected += (sender, e) => seen.Add(string.Join(",", e.sImageIndex, e.left, e.top, e.right, e.bottom));

                // Left 300 is past right 100, and the expected entry shows the values are neither
                // reordered nor rejected.
                sink.OnImageAreaSelected(7, 300, 20, 100, 400);

                Assert.Equal(new[] { "7,300,20,100,400" }, seen);
            }

            [Fact]
            public void TransferPercentageSendsBackWhetherAHandlerCancelled()
            {
                bool pbCancel;
                // No handler is attached yet, so pbCancel comes back false.
                sink.OnInternetTransferPercentage(10, out pbCancel);
                Assert.False(pbCancel);

                // At exactly 50 the test sPercent >= 50 holds, so the handler sets true and the
                // sink returns it.
                control.OnInternetTransferPercentage += (sender, e) => e.pbCancel = e.sPercent >= 50;
                sink.OnInternetTransferPercentage(50, out pbCancel);
                Assert.True(pbCancel);
            }

            [Fact]
            public void TransferPercentageExSendsBackTheCancelTheHandlerLeaves()
            {
                DYNAMICWEBTWAINCTRLLib.Cancel passedIn = new DYNAMICWEBTWAINCTRLLib.Cancel();
                DYNAMICWEBTWAINCTRLLib.Cancel pCancel = passedIn;
                // With no handler attached, the sink hands back the same Cancel object it was
                // given.
                sink.OnInternetTransferPercentageEx(10, ref pCancel);
                Assert.Same(passedIn, pCancel);

                DYNAMICWEBTWAINCTRLLib.Cancel replacement = new DYNAMICWEBTWAINCTRLLib.Cancel();
                control.OnInternetTransferPercentageEx += (sender, e) => e.pCancel = replacement;
                sink.OnInternetTransferPercentageEx(20, ref pCancel);
                Assert.Same(replacement, pCancel);
            }

            [Fact]
            public void PostLoadForwardsPathNameAndType()
            {
                control.OnPostLoad += (sender, e) => seen.Add(e.path + "|" + e.name + "|" + e.type);

                sink.OnPostLoad(@"C:\scans", "page1.tif", 2);

                Assert.Equal(new[] { @"C:\scans|page1.tif|2" }, seen);
            }
        }
}
