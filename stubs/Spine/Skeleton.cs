// Stand-in for the Spine runtime's Skeleton: the current skin and each slot's attachment.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    /// <summary>
    /// Keeps the skin and the slot attachments that are set (the art itself is not shipped).
    /// </summary>
    public class Skeleton
    {
        public SkeletonData data;
        private readonly GameObject gameObject;
        private readonly Dictionary<string, string> attachments = new Dictionary<string, string>();
        private Skin skin;

        public Skeleton(SkeletonData data, GameObject gameObject)
        {
            this.data = data;
            this.gameObject = gameObject;
        }

        public Skin Skin
        {
            get { return skin; }
        }

        /// <summary>
        /// A name the data does not list is still set, as a skin of that name.
        /// </summary>
        public void SetSkin(string skinName)
        {
            Skin found = data.FindSkin(skinName);
            SetSkin(found != null ? found : new Skin(skinName));
        }

        public void SetSkin(Skin newSkin)
        {
            skin = newSkin;
            Engine.Trace(gameObject, "skin " + newSkin.Name);
        }

        /// <summary>
        /// A null attachment name empties the slot.
        /// </summary>
        public void SetAttachment(string slotName, string attachmentName)
        {
            attachments[slotName] = attachmentName;
        }

        /// <summary>
        /// The attachment name set in the slot, or null.
        /// </summary>
        public string GetAttachment(string slotName)
        {
            string attachmentName;
            attachments.TryGetValue(slotName, out attachmentName);
            return attachmentName;
        }
    }
}
