/*
 * Passes notices about promoted assets to subscribers through four events: setup finished with a
 * format string, click and shown each carrying an asset, and errors carrying an exception. Each
 * raise method first checks for subscribers, so raising an event with none attached does nothing.
 * The class enforces no order between these calls.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace FenvaZo
{
    internal class EventManager
    {
        public delegate void InitEventHandler(string format);
        /// <summary>
        /// Used by both click and shown, so handlers receive the same asset type for either event.
        /// </summary>
        public delegate void EventHandler(AssetModel asset);
        public delegate void ErrorHandler(Exception exception);
        public event InitEventHandler initComplete;
        public event EventHandler click;
        public event EventHandler shown;
        public event ErrorHandler error;

        public void InitComplete(string format)
        {
            if (initComplete != null)
            {
                initComplete(format);
            }
        }

        public void ClickEvent(AssetModel asset)
        {
            if (click != null)
            {
                click(asset);
            }
        }

        public void ShownEvent(AssetModel asset)
        {
            if (shown != null)
            {
                shown(asset);
            }
        }

        public void ErrorEvent(Exception exception)
        {
            if (error != null)
            {
                error(exception);
            }
        }



    }
}
