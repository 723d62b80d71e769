// Stand-in for DYNAMICWEBTWAINCTRLLib, the COM interop assembly that the control's maker builds from
// its type library. It holds only what the wrapper uses; there is no COM here, so it has no COM attributes.
namespace DYNAMICWEBTWAINCTRLLib
{
        /// <summary>
        /// The callbacks the hosted control makes on the sink, in the signatures the sink implements.
        /// </summary>
        public interface _IDynamicWebTwainEvents
        {
            void OnPostTransfer();
            void OnPreTransfer();
            void OnPreAllTransfers();
            void OnPostAllTransfers();
            void OnTransferError();
            void OnTransferCancelled();
            void OnMouseClick(short sImageIndex);
            void OnMouseMove(short sImageIndex);
            void OnInternetTransferPercentage(short sPercent, out bool pbCancel);
            void OnMouseRightClick(short sImageIndex);
            void OnMouseDoubleClick(short sImageIndex);
            void OnTopImageInTheViewChanged(short sImageIndex);
            void OnImageAreaSelected(short sImageIndex, int left, int top, int right, int bottom);
            void OnImageAreaDeselected(short sImageIndex);
            void OnInternetTransferPercentageEx(short sPercent, ref Cancel pCancel);
            void OnPostLoad(string path, string name, int type);
        }
        /// <summary>
        /// No member of it is called; a handler may create one to hand back.
        /// </summary>
        public class Cancel
        {
        }
        /// <summary>
        /// Stands for the control's coclass, whose GUID is the control's class id.
        /// </summary>
        public class DynamicWebTwainClass
        {
        }
}
