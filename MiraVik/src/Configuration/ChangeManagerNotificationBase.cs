/*
 * Keeps a list of subscribers and hands each of them the current MetrologyChangeManager, again
 * whenever that manager is replaced. SubscribeToNotifications gives the subscriber the current
 * manager at once and then adds it to the list. NewChangeManager builds a fresh manager, and the
 * ChangeManager setter pushes it to every subscriber in the list. Remove drops whichever objects
 * in a sequence implement the interface and ignores the rest.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace MiraVik.Configuration
{
    public class ChangeManagerNotificationBase
    {
        public void SubscribeToNotifications(INeedChangeManagerChangeNotification ncm)
        {
            ncm.ChangeManager = ChangeManager;
            // Removing first means a subscriber that subscribes again still appears in the list
            // only once.
            UnsubscribeFromNotifications(ncm);
            NotifyMeWhenChanged.Add(ncm);
        }

        public void UnsubscribeFromNotifications(INeedChangeManagerChangeNotification ncm)
        {
            if (NotifyMeWhenChanged.Contains(ncm))
            {
                NotifyMeWhenChanged.Remove(ncm);
            }
        }

        public void Remove(IEnumerable objects)
        {
            // Items that do not implement the interface are filtered out rather than cast, so
            // mixed sequences are accepted.
            foreach (var ncm in objects.Cast<object>().Where(obj => obj is INeedChangeManagerChangeNotification).Cast<INeedChangeManagerChangeNotification>())
            {
                NotifyMeWhenChanged.Remove(ncm);
            }
        }

        public MetrologyChangeManager NewChangeManager(UnitConfig config, bool allowAllRestricted)
        {
            ChangeManager = new MetrologyChangeManager(config, allowAllRestricted);
            return ChangeManager;
        }

        public MetrologyChangeManager ChangeManager
        {
            get { return _changeManager; }
            protected set
            {
                // A reference equal to the current manager returns early, so subscribers are not
                // reassigned needlessly.
                if (value == _changeManager)
                {
                    return;
                }

                _changeManager = value;
                foreach (var ncm in NotifyMeWhenChanged)
                {
                    ncm.ChangeManager = value;
                }
            }
        }

        public List<INeedChangeManagerChangeNotification> NotifyMeWhenChanged { get; protected set; } = new List<INeedChangeManagerChangeNotification>();
        private MetrologyChangeManager _changeManager;
    }
}
