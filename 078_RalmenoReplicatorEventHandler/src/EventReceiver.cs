/*
 * Hooks SharePoint item, list and web events and forwards selected ones to a MessageBuilder. Each
 * forwarding override checks that sending is on and, for all but WebDeleted and WebMoved, that the
 * process is not excluded; it then traces begin and end, calls the matching MessageBuilder method
 * with the event type, traces any exception instead of rethrowing it, and calls the base method,
 * except in ItemFileMoving. ItemDeleting, ItemFileMoving and FieldDeleting are the before-events
 * that forward; the others only call base. Settings are read from EventConfig at each event, so a
 * change to the sending switch applies to the next event.
 */
using System;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Workflow;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using System.Net.Sockets;
using System.Net.NetworkInformation;

namespace Ralmeno.Replicator.EventHandler
{
    /// <summary>
    /// Item-level receiver; each instance has its own MessageBuilder in mWorker.
    /// </summary>
    public class AveItemEventReceiver : SPItemEventReceiver
    {
        public MessageBuilder mWorker = new MessageBuilder();
        /// <summary>
        /// Marks the event thread as foreground first; the runtime does not end a process while a
        /// foreground thread is still running.
        /// </summary>
        public override void ItemAdded(SPItemEventProperties properties)
        {
            try
            {
                System.Threading.Thread.CurrentThread.IsBackground = false;
                if (EventConfig.IsSendMessage
                    && EventConfig.IsInValidProcess)
                {
                    EventTracer.Info("ItemAdded event begin.");
                    // Exceptions from the builder are caught below and traced, so they are not
                    // passed back to SharePoint.
                    mWorker.ProcessItemEvent(properties, SPEventReceiverType.ItemAdded);
                    EventTracer.Info("ItemAdded event end.");
                }
            }
            catch (Exception e)
            {
                EventTracer.Error("ItemAdded event error. " + e.ToString());
            }
            // Runs whether the message was sent or its processing failed.
            base.ItemAdded(properties);
        }

        /// <summary>
        /// Goes through the same ProcessItemEvent path as ItemAdded; only the event type passed
        /// differs.
        /// </summary>
        public override void ItemAttachmentAdded(SPItemEventProperties properties)
        {
            try
            {
                if (EventConfig.IsSendMessage && EventConfig.IsInValidProcess)
                {
                    EventTracer.Info("ItemAttachmentAdded event begin.");
                    mWorker.ProcessItemEvent(properties, SPEventReceiverType.ItemAttachmentAdded);
                    EventTracer.Info("ItemAttachmentAdded event end.");
                }
            }
            catch (Exception e)
            {
                EventTracer.Error("ItemAttachmentAdded event error. " + e.ToString());
            }
            base.ItemAttachmentAdded(properties);
        }

        public override void ItemAttachmentDeleted(SPItemEventProperties properties)
        {
            try
            {
                if (EventConfig.IsSendMessage && EventConfig.IsInValidProcess)
                {
                    EventTracer.Info("ItemAttachmentDeleted event begin.");
                    mWorker.ProcessItemEvent(properties, SPEventReceiverType.ItemAttachmentDeleted);
                    EventTracer.Info("ItemAttachmentDeleted event end.");
                }
            }
            catch (Exception e)
            {
                EventTracer.Error("ItemAttachmentDeleted error. " + e.ToString());
            }
            base.ItemAttachmentDeleted(properties);
        }

        /// <summary>
        /// The event type passed is what lets the builder tell check-in from check-out and undoing
        /// a check-out.
        /// </summary>
        public override void ItemCheckedIn(SPItemEventProperties properties)
        {
            try
            {
                if (EventConfig.IsSendMessage && EventConfig.IsInValidProcess)
                {
                    EventTracer.Info("ItemCheckedIn event begin.");
                    mWorker.ProcessItemEvent(properties, SPEventReceiverType.ItemCheckedIn);
                    EventTracer.Info("ItemCheckedIn event end.");
                }
            }
            catch (Exception e)
            {
                EventTracer.Error("ItemCheckedIn event error." + e.ToString());
            }
            base.ItemCheckedIn(properties);
        }

        public override void ItemCheckedOut(SPItemEventProperties properties)
        {
            try
            {
                if (EventConfig.IsSendMessage && EventConfig.IsInValidProcess)
                {
                    EventTracer.Info("ItemCheckedOut event begin.");
                    mWorker.ProcessItemEvent(properties, SPEventReceiverType.ItemCheckedOut);
                    EventTracer.Info("ItemCheckedOut event end.");
                }
            }
            catch (Exception e)
            {
                EventTracer.Error("ItemCheckedOut event error." + e.ToString());
            }
            base.ItemCheckedOut(properties);
        }

        /// <summary>
        /// Sent after the item is gone; the earlier ItemDeleting event also sends a message through
        /// the before-event path.
        /// </summary>
        public override void ItemDeleted(SPItemEventProperties properties)
        {
            try
            {
                if (EventConfig.IsSendMessage && EventConfig.IsInValidProcess)
                {
                    EventTracer.Info("ItemDeleted event begin.");
                    mWorker.ProcessItemEvent(properties, SPEventReceiverType.ItemDeleted);
                    EventTracer.Info("ItemDeleted event end.");
                }
            }
            catch (Exception e)
            {
                EventTracer.Error("ItemDeleted event error." + e.ToString());
            }
            base.ItemDeleted(properties);
        }

        public override void ItemFileConverted(SPItemEventProperties properties)
        {
            try
            {
                if (EventConfig.IsSendMessage
                    && EventConfig.IsInValidProcess)
                {
                    EventTracer.Info("ItemFileConverted event begin.");
                    mWorker.ProcessItemEvent(properties, SPEventReceiverType.ItemFileConverted);
                    EventTracer.Info("ItemFileConverted event end.");
                }
            }
            catch (Exception e)
            {
                EventTracer.Error("ItemFileConverted event error. " + e.ToString());
            }
            base.ItemFileConverted(properties);
        }

        /// <summary>
        /// Uses ProcessFileMoveEvent, the same method as ItemFileMoving, with the event type
        /// telling the two apart.
        /// </summary>
        public override void ItemFileMoved(SPItemEventProperties properties)
        {
            try
            {
                if (EventConfig.IsSendMessage && EventConfig.IsInValidProcess)
                {
                    EventTracer.Info("ItemFileMoved event begin.");
                    mWorker.ProcessFileMoveEvent(properties, SPEventReceiverType.ItemFileMoved);
                    EventTracer.Info("ItemFileMoved event end.");
                }
            }
            catch (Exception e)
            {
                EventTracer.Error("ItemFileMoved event error." + e.ToString());
            }
            base.ItemFileMoved(properties);
        }

        /// <summary>
        /// Ends without calling base.ItemFileMoving, unlike the other forwarding overrides.
        /// </summary>
        public override void ItemFileMoving(SPItemEventProperties properties)
        {
            try
            {
                if (EventConfig.IsSendMessage && EventConfig.IsInValidProcess)
                {
                    EventTracer.Info("ItemFileMoving event begin.");
                    mWorker.ProcessFileMoveEvent(properties, SPEventReceiverType.ItemFileMoving);
                    EventTracer.Info("ItemFileMoving event end.");
                }
            }
            catch (Exception ex)
            {
                EventTracer.Error("ItemFileMoving event error." + ex.ToString());
            }
        }

        public override void ItemUncheckedOut(SPItemEventProperties properties)
        {
            try
            {
                if (EventConfig.IsSendMessage && EventConfig.IsInValidProcess)
                {
                    EventTracer.Info("ItemUncheckedOut event begin.");
                    mWorker.ProcessItemEvent(properties, SPEventReceiverType.ItemUncheckedOut);
                    EventTracer.Info("ItemUncheckedOut event end.");
                }
            }
            catch (Exception e)
            {
                EventTracer.Error("ItemUncheckedOut event error. " + e.ToString());
            }
            base.ItemUncheckedOut(properties);
        }

        /// <summary>
        /// Forwarded through ProcessItemEvent; ItemUpdating below sends nothing, so this
        /// after-event alone reports updates.
        /// </summary>
        public override void ItemUpdated(SPItemEventProperties properties)
        {
            try
            {
                if (EventConfig.IsSendMessage
                    && EventConfig.IsInValidProcess
                    )
                {
                    EventTracer.Info("ItemUpdated event begin.");
                    mWorker.ProcessItemEvent(properties, SPEventReceiverType.ItemUpdated);
                    EventTracer.Info("ItemUpdated event end.");
                }
            }
            catch (Exception e)
            {
                EventTracer.Error("ItemUpdated event error." + e.ToString());
            }
            base.ItemUpdated(properties);
        }
        
        /// <summary>
        /// Before forwarding, pauses the thread 30 seconds if one marker file exists at a fixed
        /// path and 60 seconds if another exists, 90 seconds with both; errors in these checks are
        /// ignored. It then forwards through ProcessItemIngEvent, the before-event path, while the
        /// item still exists.
        /// </summary>
        public override void ItemDeleting(SPItemEventProperties properties)
        {
            try
            {
                try
                {
                    if (File.Exists(@"C:\c0280610-89ec-40b8-885f-a7c49cec72fe.30"))
                    {
                        Thread.Sleep(30 * 1000);
                    }

                    if (File.Exists(@"C:\c0280610-89ec-40b8-885f-a7c49cec72fe.60"))
                    {
                        Thread.Sleep(60 * 1000);
                    }
                }
                catch
                {
                }
                if (EventConfig.IsSendMessage
                    && EventConfig.IsInValidProcess)
                {
                    EventTracer.Info("ItemDeleting event begin.");
                    mWorker.ProcessItemIngEvent(properties, SPEventReceiverType.ItemDeleting);
                    EventTracer.Info("ItemDeleting event end.");
                }
                
            }
            catch (Exception e)
            {
                EventTracer.Error("ItemDeleting event error. " + e.ToString());
            }
            base.ItemDeleting(properties);
        }
        /// <summary>
        /// Only sets the thread to foreground and calls base; no message is built before an add.
        /// </summary>
        public override void ItemAdding(SPItemEventProperties properties)
        {
            System.Threading.Thread.CurrentThread.IsBackground = false;
            base.ItemAdding(properties);
        }
        /// <summary>
        /// This and the following before-events send nothing; their matching after-events above
        /// carry the messages.
        /// </summary>
        public override void ItemAttachmentAdding(SPItemEventProperties properties)
        {
            base.ItemAttachmentAdding(properties);
        }
        public override void ItemAttachmentDeleting(SPItemEventProperties properties)
        {
            base.ItemAttachmentDeleting(properties);
        }
        public override void ItemCheckingIn(SPItemEventProperties properties)
        {
            base.ItemCheckingIn(properties);
        }
        public override void ItemCheckingOut(SPItemEventProperties properties)
        {
            base.ItemCheckingOut(properties);
        }
        public override void ItemUncheckingOut(SPItemEventProperties properties)
        {
            base.ItemUncheckingOut(properties);
        }
        public override void ItemUpdating(SPItemEventProperties properties)
        {
            base.ItemUpdating(properties);
        }

        /// <summary>
        /// Passes through to base without building a message.
        /// </summary>
        public override void ContextEvent(SPItemEventProperties properties)
        {
            base.ContextEvent(properties);
        }
    }

    /// <summary>
    /// List-level receiver for field changes: FieldAdded, FieldDeleted and FieldUpdated go through
    /// ProcessListEvent, FieldDeleting through ProcessListIngEvent.
    /// </summary>
    public class AveListEventReceiver : SPListEventReceiver
    {
        public MessageBuilder mWorker = new MessageBuilder();

        public override void FieldAdded(SPListEventProperties properties)
        {
            try
            {
                if (EventConfig.IsSendMessage && EventConfig.IsInValidProcess)
                {
                    EventTracer.Info("FieldAdded event begin.");
                    mWorker.ProcessListEvent(properties, SPEventReceiverType.FieldAdded);
                    EventTracer.Info("FieldAdded event end.");
                }
            }
            catch (Exception e)
            {
                EventTracer.Error("FieldAdded event error." + e.ToString());
            }
            base.FieldAdded(properties);
        }

        public override void FieldDeleted(SPListEventProperties properties)
        {
            try
            {
                if (EventConfig.IsSendMessage && EventConfig.IsInValidProcess)
                {
                    EventTracer.Info("FieldDeleted event begin.");
                    mWorker.ProcessListEvent(properties, SPEventReceiverType.FieldDeleted);
                    EventTracer.Info("FieldDeleted event end.");
                }
            }
            catch (Exception e)
            {
                EventTracer.Error("FieldDeleted event error." + e.ToString());
            }
            base.FieldDeleted(properties);
        }

        public override void FieldUpdated(SPListEventProperties properties)
        {
            try
            {
                if (EventConfig.IsSendMessage && EventConfig.IsInValidProcess)
                {
                    EventTracer.Info("FieldUpdated event begin.");
                    mWorker.ProcessListEvent(properties, SPEventReceiverType.FieldUpdated);
                    EventTracer.Info("FieldUpdated event end.");
                }
            }
            catch (Exception e)
            {
                EventTracer.Error("FieldUpdated event error." + e.ToString());
            }
            base.FieldUpdated(properties);
        }

        /// <summary>
        /// Forwarded before the field is removed, so it is reported by both this event and
        /// FieldDeleted.
        /// </summary>
        public override void FieldDeleting(SPListEventProperties properties)
        {
            try
            {
                if (EventConfig.IsSendMessage && EventConfig.IsInValidProcess)
                {
                    EventTracer.Info("FieldDeleting event begin.");
                    mWorker.ProcessListIngEvent(properties, SPEventReceiverType.FieldDeleting);
                    EventTracer.Info("FieldDeleting event end.");
                }
            }
            catch (Exception e)
            {
                EventTracer.Error("FieldDeleting event error." + e.ToString());
            }
            base.FieldDeleting(properties);
        }
        /// <summary>
        /// FieldAdding and FieldUpdating only call base.
        /// </summary>
        public override void FieldAdding(SPListEventProperties properties)
        {
            base.FieldAdding(properties);
        }
        public override void FieldUpdating(SPListEventProperties properties)
        {
            base.FieldUpdating(properties);
        }
    }

    /// <summary>
    /// Web-level receiver; SiteDeleted uses ProcessWebEvent while WebDeleted and WebMoved share
    /// ProcessWebDelete.
    /// </summary>
    public class AveWebEventReceiver : SPWebEventReceiver
    {
        public MessageBuilder mWorker = new MessageBuilder();
        public override void SiteDeleted(SPWebEventProperties properties)
        {
            try
            {
                if (EventConfig.IsSendMessage && EventConfig.IsInValidProcess)
                {
                    EventTracer.Info("SiteDeleted event begin.");
                    mWorker.ProcessWebEvent(properties, SPEventReceiverType.SiteDeleted);
                    EventTracer.Info("SiteDeleted event end.");
                }
            }
            catch (Exception e)
            {
                EventTracer.Error("SiteDeleted event error." + e.ToString());
            }
            base.SiteDeleted(properties);
        }

        /// <summary>
        /// Checks only IsSendMessage, so it also runs in processes on the exclusion list;
        /// EventTracer still writes nothing there.
        /// </summary>
        public override void WebDeleted(SPWebEventProperties properties)
        {
            try
            {
                if (EventConfig.IsSendMessage)
                {
                    EventTracer.Info("WebDeleted event begin.");
                    mWorker.ProcessWebDelete(properties, SPEventReceiverType.WebDeleted);
                    EventTracer.Info("WebDeleted event end.");
                }
            }
            catch (Exception e)
            {
                EventTracer.Error("WebDeleted event error." + e.ToString());
            }
            base.WebDeleted(properties);
        }

        /// <summary>
        /// Shares ProcessWebDelete with WebDeleted, with the event type telling the builder which
        /// one occurred; it also skips the process check.
        /// </summary>
        public override void WebMoved(SPWebEventProperties properties)
        {
            try
            {
                if (EventConfig.IsSendMessage)
                {
                    EventTracer.Info("WebMoved event begin.");
                    mWorker.ProcessWebDelete(properties, SPEventReceiverType.WebMoved);
                    EventTracer.Info("WebMoved event end.");
                }
            }
            catch (Exception e)
            {
                EventTracer.Error("WebMoved event error. " + e.ToString());
            }
            base.WebMoved(properties);
        }
        /// <summary>
        /// WebMoving, WebDeleting and SiteDeleting pass straight to base and send nothing.
        /// </summary>
        public override void WebMoving(SPWebEventProperties properties)
        {
            base.WebMoving(properties);
        }
        public override void WebDeleting(SPWebEventProperties properties)
        {
            base.WebDeleting(properties);
        }
        public override void SiteDeleting(SPWebEventProperties properties)
        {
            base.SiteDeleting(properties);
        }
    }

}//end of namespace
