/*
 * Hosts a COM ActiveX control on Windows Forms and turns its COM events into ordinary .NET events.
 * AxDynamicWebTwain derives from AxHost, and when the hosted control is created, CreateSink
 * connects an AxDynamicWebTwainEventMulticaster as the sink for the control's event interface.
 * Each COM event call lands on a multicaster method. That method packs the call's arguments into
 * an argument object, or a fresh EventArgs, and calls the matching internal RaiseOn method on the
 * parent, which invokes the .NET event when a handler is attached. For the two progress events,
 * the multicaster reads a field back from the argument object after the handlers run, so a handler
 * can return a cancel value to the COM caller.
 */
namespace AxDYNAMICWEBTWAINCTRLLib
{
        /// <summary>
        /// The control's class id is the interop coclass's GUID, so the real interop gives the real id.
        /// </summary>
        public class AxDynamicWebTwain : System.Windows.Forms.AxHost
        {
            /// <summary>
            /// Sink object built in CreateSink and held here while it is connected. It holds a
            /// back-reference to this control and forwards every COM event call to it.
            /// </summary>
            private AxDynamicWebTwainEventMulticaster eventMulticaster;
            /// <summary>
            /// Connection handle returned when the sink is advised in CreateSink. DetachSink uses
            /// it to undo that connection.
            /// </summary>
            private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

            /// <summary>
            /// AxHost's constructor takes the class id as a string, and Guid.ToString() gives the
            /// hyphenated form without braces.
            /// </summary>
            public AxDynamicWebTwain() : base(typeof(DYNAMICWEBTWAINCTRLLib.DynamicWebTwainClass).GUID.ToString())
            {
            }

            /// <summary>
            /// The six transfer events carry no data and use plain EventHandler. The multicaster
            /// passes a new EventArgs with each one.
            /// </summary>
            public event System.EventHandler OnPostTransfer;
            public event System.EventHandler OnPreTransfer;
            public event System.EventHandler OnPreAllTransfers;
            public event System.EventHandler OnPostAllTransfers;
            public event System.EventHandler OnTransferError;
            public event System.EventHandler OnTransferCancelled;
            /// <summary>
            /// The new modifier is needed because Control already declares protected methods named
            /// OnMouseClick, OnMouseMove and OnMouseDoubleClick. Inside this class and its
            /// subclasses, these names refer to the events, so the base methods are reached only
            /// through base. OnMouseRightClick has no such clash.
            /// </summary>
            public new event _IDynamicWebTwainEvents_OnMouseClickEventHandler OnMouseClick;
            public new event _IDynamicWebTwainEvents_OnMouseMoveEventHandler OnMouseMove;
            /// <summary>
            /// Handlers can set pbCancel on the argument object they receive, and the multicaster
            /// hands that value back to the COM caller as an out parameter.
            /// </summary>
            public event _IDynamicWebTwainEvents_OnInternetTransferPercentageEventHandler OnInternetTransferPercentage;
            public event _IDynamicWebTwainEvents_OnMouseRightClickEventHandler OnMouseRightClick;
            public new event _IDynamicWebTwainEvents_OnMouseDoubleClickEventHandler OnMouseDoubleClick;
            public event _IDynamicWebTwainEvents_OnTopImageInTheViewChangedEventHandler OnTopImageInTheViewChanged;
            public event _IDynamicWebTwainEvents_OnImageAreaSelectedEventHandler OnImageAreaSelected;
            public event _IDynamicWebTwainEvents_OnImageAreaDeselectedEventHandler OnImageAreaDeselected;
            /// <summary>
            /// The argument object starts with the Cancel value the COM caller passed in. Whatever
            /// a handler leaves in pCancel is written back through the ref parameter.
            /// </summary>
            public event _IDynamicWebTwainEvents_OnInternetTransferPercentageExEventHandler OnInternetTransferPercentageEx;
            public event _IDynamicWebTwainEvents_OnPostLoadEventHandler OnPostLoad;

            /// <summary>
            /// Connects the sink to the hosted control; DetachSink disconnects it, so a control whose
            /// handle is made again is not advised twice.
            /// </summary>
            protected override void CreateSink()
            {
                // The multicaster must exist before the cookie is built, because the
                // ConnectionPointCookie constructor connects the sink at once. GetOcx supplies the
                // underlying COM object, and the interface type selects which connection point is
                // used.
                this.eventMulticaster = new AxDynamicWebTwainEventMulticaster(this);
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.GetOcx(), this.eventMulticaster, typeof(DYNAMICWEBTWAINCTRLLib._IDynamicWebTwainEvents));
            }

            protected override void DetachSink()
            {
                // Disconnect undoes the connection made by the cookie from CreateSink. The
                // multicaster field itself is left as it is.
                this.cookie.Disconnect();
            }

            /// <summary>
            /// The RaiseOn methods are internal, and here the multicaster is their caller. Each one
            /// tests the event for null because an event with no subscribers holds a null delegate,
            /// and invoking it would throw NullReferenceException.
            /// </summary>
            internal void RaiseOnOnPostTransfer(object sender, System.EventArgs e)
            {
                if (this.OnPostTransfer != null)
                {
                    this.OnPostTransfer(sender, e);
                }
            }

            internal void RaiseOnOnPreTransfer(object sender, System.EventArgs e)
            {
                if (this.OnPreTransfer != null)
                {
                    this.OnPreTransfer(sender, e);
                }
            }

            internal void RaiseOnOnPreAllTransfers(object sender, System.EventArgs e)
            {
                if (this.OnPreAllTransfers != null)
                {
                    this.OnPreAllTransfers(sender, e);
                }
            }

            internal void RaiseOnOnPostAllTransfers(object sender, System.EventArgs e)
            {
                if (this.OnPostAllTransfers != null)
                {
                    this.OnPostAllTransfers(sender, e);
                }
            }

            internal void RaiseOnOnTransferError(object sender, System.EventArgs e)
            {
                if (this.OnTransferError != null)
                {
                    this.OnTransferError(sender, e);
                }
            }

            internal void RaiseOnOnTransferCancelled(object sender, System.EventArgs e)
            {
                if (this.OnTransferCancelled != null)
                {
                    this.OnTransferCancelled(sender, e);
                }
            }

            /// <summary>
            /// The mouse events pass on the image index from the COM call unchanged. The sender is
            /// whatever the multicaster passes, which is this control.
            /// </summary>
            internal void RaiseOnOnMouseClick(object sender, _IDynamicWebTwainEvents_OnMouseClickEvent e)
            {
                if (this.OnMouseClick != null)
                {
                    this.OnMouseClick(sender, e);
                }
            }

            internal void RaiseOnOnMouseMove(object sender, _IDynamicWebTwainEvents_OnMouseMoveEvent e)
            {
                if (this.OnMouseMove != null)
                {
                    this.OnMouseMove(sender, e);
                }
            }

            /// <summary>
            /// Handlers get the same argument object that the multicaster reads once this returns.
            /// Setting pbCancel there is the only way a handler answers the COM caller. With
            /// several handlers, each sees the value the previous one left, and the last write
            /// wins.
            /// </summary>
            internal void RaiseOnOnInternetTransferPercentage(object sender, _IDynamicWebTwainEvents_OnInternetTransferPercentageEvent e)
            {
                if (this.OnInternetTransferPercentage != null)
                {
                    this.OnInternetTransferPercentage(sender, e);
                }
            }

            internal void RaiseOnOnMouseRightClick(object sender, _IDynamicWebTwainEvents_OnMouseRightClickEvent e)
            {
                if (this.OnMouseRightClick != null)
                {
                    this.OnMouseRightClick(sender, e);
                }
            }

            internal void RaiseOnOnMouseDoubleClick(object sender, _IDynamicWebTwainEvents_OnMouseDoubleClickEvent e)
            {
                if (this.OnMouseDoubleClick != null)
                {
                    this.OnMouseDoubleClick(sender, e);
                }
            }

            internal void RaiseOnOnTopImageInTheViewChanged(object sender, _IDynamicWebTwainEvents_OnTopImageInTheViewChangedEvent e)
            {
                if (this.OnTopImageInTheViewChanged != null)
                {
                    this.OnTopImageInTheViewChanged(sender, e);
                }
            }

            internal void RaiseOnOnImageAreaSelected(object sender, _IDynamicWebTwainEvents_OnImageAreaSelectedEvent e)
            {
                if (this.OnImageAreaSelected != null)
                {
                    this.OnImageAreaSelected(sender, e);
                }
            }

            internal void RaiseOnOnImageAreaDeselected(object sender, _IDynamicWebTwainEvents_OnImageAreaDeselectedEvent e)
            {
                if (this.OnImageAreaDeselected != null)
                {
                    this.OnImageAreaDeselected(sender, e);
                }
            }

            /// <summary>
            /// When no handler is attached, nothing touches e.pCancel, so the multicaster writes
            /// the original Cancel value back unchanged.
            /// </summary>
            internal void RaiseOnOnInternetTransferPercentageEx(object sender, _IDynamicWebTwainEvents_OnInternetTransferPercentageExEvent e)
            {
                if (this.OnInternetTransferPercentageEx != null)
                {
                    this.OnInternetTransferPercentageEx(sender, e);
                }
            }

            /// <summary>
            /// The path, name and type reach handlers exactly as the COM call supplied them, with
            /// no checks or mapping on the way.
            /// </summary>
            internal void RaiseOnOnPostLoad(object sender, _IDynamicWebTwainEvents_OnPostLoadEvent e)
            {
                if (this.OnPostLoad != null)
                {
                    this.OnPostLoad(sender, e);
                }
            }
        }
        /// <summary>
        /// Each delegate pairs with one argument class below, and each is invoked with the host
        /// control as sender.
        /// </summary>
        public delegate void _IDynamicWebTwainEvents_OnMouseClickEventHandler(object sender, _IDynamicWebTwainEvents_OnMouseClickEvent e);
        public delegate void _IDynamicWebTwainEvents_OnMouseMoveEventHandler(object sender, _IDynamicWebTwainEvents_OnMouseMoveEvent e);
        public delegate void _IDynamicWebTwainEvents_OnInternetTransferPercentageEventHandler(object sender, _IDynamicWebTwainEvents_OnInternetTransferPercentageEvent e);
        public delegate void _IDynamicWebTwainEvents_OnMouseRightClickEventHandler(object sender, _IDynamicWebTwainEvents_OnMouseRightClickEvent e);
        public delegate void _IDynamicWebTwainEvents_OnMouseDoubleClickEventHandler(object sender, _IDynamicWebTwainEvents_OnMouseDoubleClickEvent e);
        public delegate void _IDynamicWebTwainEvents_OnTopImageInTheViewChangedEventHandler(object sender, _IDynamicWebTwainEvents_OnTopImageInTheViewChangedEvent e);
        public delegate void _IDynamicWebTwainEvents_OnImageAreaSelectedEventHandler(object sender, _IDynamicWebTwainEvents_OnImageAreaSelectedEvent e);
        public delegate void _IDynamicWebTwainEvents_OnImageAreaDeselectedEventHandler(object sender, _IDynamicWebTwainEvents_OnImageAreaDeselectedEvent e);
        public delegate void _IDynamicWebTwainEvents_OnInternetTransferPercentageExEventHandler(object sender, _IDynamicWebTwainEvents_OnInternetTransferPercentageExEvent e);
        public delegate void _IDynamicWebTwainEvents_OnPostLoadEventHandler(object sender, _IDynamicWebTwainEvents_OnPostLoadEvent e);
        /// <summary>
        /// The argument classes expose the COM parameters as public mutable fields, set by the
        /// constructor. A handler can therefore write to them, which the two progress events rely
        /// on to return a cancel value.
        /// </summary>
        public class _IDynamicWebTwainEvents_OnMouseClickEvent
        {
        public short sImageIndex;
        public _IDynamicWebTwainEvents_OnMouseClickEvent(short sImageIndex)
        {
            this.sImageIndex = sImageIndex;
        }
        }
        public class _IDynamicWebTwainEvents_OnMouseMoveEvent
        {
        public short sImageIndex;
        public _IDynamicWebTwainEvents_OnMouseMoveEvent(short sImageIndex)
        {
            this.sImageIndex = sImageIndex;
        }
        }
        public class _IDynamicWebTwainEvents_OnInternetTransferPercentageEvent
        {
        public short sPercent;
        /// <summary>
        /// The constructor does not set this field, so it stays false until a handler sets it. The
        /// multicaster copies it to the COM out parameter.
        /// </summary>
        public bool pbCancel;
        public _IDynamicWebTwainEvents_OnInternetTransferPercentageEvent(short sPercent)
        {
            this.sPercent = sPercent;
        }
        }
        public class _IDynamicWebTwainEvents_OnMouseRightClickEvent
        {
        public short sImageIndex;
        public _IDynamicWebTwainEvents_OnMouseRightClickEvent(short sImageIndex)
        {
            this.sImageIndex = sImageIndex;
        }
        }
        public class _IDynamicWebTwainEvents_OnMouseDoubleClickEvent
        {
        public short sImageIndex;
        public _IDynamicWebTwainEvents_OnMouseDoubleClickEvent(short sImageIndex)
        {
            this.sImageIndex = sImageIndex;
        }
        }
        public class _IDynamicWebTwainEvents_OnTopImageInTheViewChangedEvent
        {
        public short sImageIndex;
        public _IDynamicWebTwainEvents_OnTopImageInTheViewChangedEvent(short sImageIndex)
        {
            this.sImageIndex = sImageIndex;
        }
        }
        public class _IDynamicWebTwainEvents_OnImageAreaSelectedEvent
        {
        public short sImageIndex;
        /// <summary>
        /// The four edges are copied straight from the COM call. Nothing here checks that left is
        /// at most right or that top is at most bottom.
        /// </summary>
        public int left;
        public int top;
        public int right;
        public int bottom;
        public _IDynamicWebTwainEvents_OnImageAreaSelectedEvent(short sImageIndex, int left, int top, int right, int bottom)
        {
            this.sImageIndex = sImageIndex;
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
        }
        }
        public class _IDynamicWebTwainEvents_OnImageAreaDeselectedEvent
        {
        public short sImageIndex;
        public _IDynamicWebTwainEvents_OnImageAreaDeselectedEvent(short sImageIndex)
        {
            this.sImageIndex = sImageIndex;
        }
        }
        public class _IDynamicWebTwainEvents_OnInternetTransferPercentageExEvent
        {
        public short sPercent;
        /// <summary>
        /// This holds the interop Cancel type from DYNAMICWEBTWAINCTRLLib. The multicaster seeds it
        /// from the ref argument and copies it back afterwards.
        /// </summary>
        public DYNAMICWEBTWAINCTRLLib.Cancel pCancel;
        public _IDynamicWebTwainEvents_OnInternetTransferPercentageExEvent(short sPercent, DYNAMICWEBTWAINCTRLLib.Cancel pCancel)
        {
            this.sPercent = sPercent;
            this.pCancel = pCancel;
        }
        }
        public class _IDynamicWebTwainEvents_OnPostLoadEvent
        {
        public string path;
        public string name;
        /// <summary>
        /// The int is kept exactly as the COM call gave it, with no translation in this code.
        /// </summary>
        public int type;
        public _IDynamicWebTwainEvents_OnPostLoadEvent(string path, string name, int type)
        {
            this.path = path;
            this.name = name;
            this.type = type;
        }
        }
        /// <summary>
        /// ClassInterfaceType.None stops COM interop from generating a class interface. The object
        /// is then exposed to COM only through the interfaces it implements, here the event
        /// interface it is advised on.
        /// </summary>
        [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
        public class AxDynamicWebTwainEventMulticaster : DYNAMICWEBTWAINCTRLLib._IDynamicWebTwainEvents
        {
            /// <summary>
            /// Back-reference set once in the constructor. Every event method forwards to it,
            /// passing it as the sender.
            /// </summary>
            private AxDynamicWebTwain parent;

            public AxDynamicWebTwainEventMulticaster(AxDynamicWebTwain parent)
            {
                this.parent = parent;
            }

            /// <summary>
            /// The hosted control calls these interface methods when it fires events. The data-free
            /// ones allocate a new EventArgs per call and pass the host control, not this
            /// multicaster, as sender.
            /// </summary>
            public virtual void OnPostTransfer()
            {
                System.EventArgs e = new System.EventArgs();
                parent.RaiseOnOnPostTransfer(parent, e);
            }

            public virtual void OnPreTransfer()
            {
                System.EventArgs e = new System.EventArgs();
                parent.RaiseOnOnPreTransfer(parent, e);
            }

            public virtual void OnPreAllTransfers()
            {
                System.EventArgs e = new System.EventArgs();
                parent.RaiseOnOnPreAllTransfers(parent, e);
            }

            public virtual void OnPostAllTransfers()
            {
                System.EventArgs e = new System.EventArgs();
                parent.RaiseOnOnPostAllTransfers(parent, e);
            }

            public virtual void OnTransferError()
            {
                System.EventArgs e = new System.EventArgs();
                parent.RaiseOnOnTransferError(parent, e);
            }

            public virtual void OnTransferCancelled()
            {
                System.EventArgs e = new System.EventArgs();
                parent.RaiseOnOnTransferCancelled(parent, e);
            }

            public virtual void OnMouseClick(short sImageIndex)
            {
                _IDynamicWebTwainEvents_OnMouseClickEvent e = new _IDynamicWebTwainEvents_OnMouseClickEvent(sImageIndex);
                parent.RaiseOnOnMouseClick(parent, e);
            }

            public virtual void OnMouseMove(short sImageIndex)
            {
                _IDynamicWebTwainEvents_OnMouseMoveEvent e = new _IDynamicWebTwainEvents_OnMouseMoveEvent(sImageIndex);
                parent.RaiseOnOnMouseMove(parent, e);
            }

            /// <summary>
            /// C# requires the out parameter to be assigned before returning, so it is always
            /// filled from e.pbCancel. For example, COM passes sPercent 40 and a handler sets
            /// e.pbCancel to true, so true goes back. With no handler attached, false goes back.
            /// </summary>
            public virtual void OnInternetTransferPercentage(short sPercent, out bool pbCancel)
            {
                _IDynamicWebTwainEvents_OnInternetTransferPercentageEvent e = new _IDynamicWebTwainEvents_OnInternetTransferPercentageEvent(sPercent);
                parent.RaiseOnOnInternetTransferPercentage(parent, e);
                pbCancel = e.pbCancel;
            }

            public virtual void OnMouseRightClick(short sImageIndex)
            {
                _IDynamicWebTwainEvents_OnMouseRightClickEvent e = new _IDynamicWebTwainEvents_OnMouseRightClickEvent(sImageIndex);
                parent.RaiseOnOnMouseRightClick(parent, e);
            }

            public virtual void OnMouseDoubleClick(short sImageIndex)
            {
                _IDynamicWebTwainEvents_OnMouseDoubleClickEvent e = new _IDynamicWebTwainEvents_OnMouseDoubleClickEvent(sImageIndex);
                parent.RaiseOnOnMouseDoubleClick(parent, e);
            }

            public virtual void OnTopImageInTheViewChanged(short sImageIndex)
            {
                _IDynamicWebTwainEvents_OnTopImageInTheViewChangedEvent e = new _IDynamicWebTwainEvents_OnTopImageInTheViewChangedEvent(sImageIndex);
                parent.RaiseOnOnTopImageInTheViewChanged(parent, e);
            }

            public virtual void OnImageAreaSelected(short sImageIndex, int left, int top, int right, int bottom)
            {
                _IDynamicWebTwainEvents_OnImageAreaSelectedEvent e = new _IDynamicWebTwainEvents_OnImageAreaSelectedEvent(sImageIndex, left, top, right, bottom);
                parent.RaiseOnOnImageAreaSelected(parent, e);
            }

            public virtual void OnImageAreaDeselected(short sImageIndex)
            {
                _IDynamicWebTwainEvents_OnImageAreaDeselectedEvent e = new _IDynamicWebTwainEvents_OnImageAreaDeselectedEvent(sImageIndex);
                parent.RaiseOnOnImageAreaDeselected(parent, e);
            }

            /// <summary>
            /// The ref value flows in through the argument object, handlers may replace e.pCancel,
            /// and the last value is copied back into the caller's reference.
            /// </summary>
            public virtual void OnInternetTransferPercentageEx(short sPercent, ref DYNAMICWEBTWAINCTRLLib.Cancel pCancel)
            {
                _IDynamicWebTwainEvents_OnInternetTransferPercentageExEvent e = new _IDynamicWebTwainEvents_OnInternetTransferPercentageExEvent(sPercent, pCancel);
                parent.RaiseOnOnInternetTransferPercentageEx(parent, e);
                pCancel = e.pCancel;
            }

            /// <summary>
            /// The strings are passed on as received, so a null path or name reaches handlers as
            /// null.
            /// </summary>
            public virtual void OnPostLoad(string path, string name, int type)
            {
                _IDynamicWebTwainEvents_OnPostLoadEvent e = new _IDynamicWebTwainEvents_OnPostLoadEvent(path, name, type);
                parent.RaiseOnOnPostLoad(parent, e);
            }
        }
}
