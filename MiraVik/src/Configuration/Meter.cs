/*
 * Groups elements into a named meter point and keeps those elements consistent. Assigning Element
 * subscribes to each element's change notices. A change to Reference or Current on one element is
 * copied to its siblings, while other changes are passed on through ElementChanged. The roCoil
 * methods apply each element's setting to its module, and IsRoCoilAllowed checks that every
 * element sits on a module with an allowed part number. Element starts null, so it must be
 * assigned before the roCoil methods or Equals run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MiraVik.Extensions;
using Newtonsoft.Json;

namespace MiraVik.Configuration
{
    public delegate void CreateMeterPointFromUnusedElementHandler(object sender, AnElement element);

    public class Meter : NotifyBase, IEquatable<Meter>
    {
        /// <summary>
        /// Gives the copy a new list of element copies, so editing the copy leaves the source
        /// untouched; assigning that list subscribes the copy's own handler. Index is carried over
        /// too.
        /// </summary>
        public Meter Copy()
        {
            return new Meter
            {
                Index = Index,
                Name = string.Copy(Name ?? string.Empty),
                Badge = string.Copy(Badge ?? string.Empty),
                Element = Element?.Select(el => el.Copy()).ToList() ?? new List<AnElement>()
            };
        }

        /// <summary>
        /// True only if every element's module has the flag set; an empty element list gives true.
        /// </summary>
        public bool GetRoCoilEnabledForMeterPoint(IList<Module> modules)
        {
            return Element.All(el => el.GetRoCoilEnabledForCircuit(modules));
        }

        public void SetRoCoilEnabledForMeterPoint(IList<Module> modules, bool enabled)
        {
            foreach (var el in Element)
            {
                el.SetRoCoilEnabledForCircuit(modules, enabled);
            }
            // Raised once per meter, after every element is set.
            RoCoilIntegratorStateChanged?.Invoke(this, enabled);
        }

        public event RoCoilIntegratorStateChangedHandler RoCoilIntegratorStateChanged;

        /// <summary>
        /// This should only be called if the existing module set has changed (e.g. a module is being added or removed.)
        /// This is not meant to be called if we're just switching modules around that are of the same part number.
        /// </summary>
        public bool IsRoCoilAllowed(IEnumerable<Module> modules)
        {
            // IDs of the modules whose Part exactly matches a part number in
            // PartsData.MilliVolt333Modules.
            var electricityModules = modules
                .Where(m => PartsData.MilliVolt333Modules.Any(mv => mv.PartNumber == m.Part))
                .Select(em => em.ID)
                .ToList();
            // False when no such module exists; otherwise each element's Module must be one of
            // those IDs, so an empty element list passes.
            return electricityModules.Any() && Element.All(el => electricityModules.Any(id => id == el.Module));
        }

        #region Attributes

        [JsonIgnore]
        public int Index
        {
            get => _index;
            set => SetPropertyField(ref _index, value);
        }

        public string Name
        {
            get => _name ?? string.Empty;
            set => SetPropertyField(ref _name, value ?? string.Empty);
        }

        public string Badge
        {
            get => _badge ?? string.Empty;
            set => SetPropertyField(ref _badge, value ?? string.Empty);
        }

        /// <summary>
        /// The value assigned must not be null, because the setter walks the new list to subscribe
        /// to each element.
        /// </summary>
        public IList<AnElement> Element
        {
            get { return _elements; }
            // Detaches handlers from the old list before replacing it. An old list other than the
            // new one is cleared, so a caller still holding it will see it empty.
            set
            {
                if (_elements != null)
                {
                    foreach (var element in _elements)
                    {
                        element.PropertyChanged -= El_PropertyChanged;
                    }

                    if (_elements != value)
                    {
                        _elements.Clear();
                    }
                }

                _elements = value;

                foreach (var element in _elements)
                {
                    element.PropertyChanged += El_PropertyChanged;
                }
            }
        }

        public event ElementPropertyChangedHandler ElementChanged;

        /// <summary>
        /// Reacts to a change on one element; a sender that is not an AnElement is ignored.
        /// </summary>
        private void El_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (!(sender is AnElement from)) return;

            switch (e.PropertyName)
            {
                #region Update Reference

                // Copies the changed Reference to every other element, so all elements of a meter
                // share one reference value.
                case "Reference":
                    foreach (var element in _elements)
                    {
                        if (element != from)
                            element.Reference = from.Reference;
                    }

                    break;

                #endregion

                #region Update Current Direction

                // Each sibling keeps its own sign and takes the changed element's magnitude. With
                // from.Current at 5, a sibling at -3 becomes -5 and one at 2 becomes 5; with
                // from.Current at -5 the results are the same. A sibling at zero counts as
                // non-negative.
                case "Current":
                    foreach (var element in _elements)
                    {
                        if (element != from)
                        {
                            //want them to match, so take into consideration the negatives
                            if (element.Current < 0)
                                element.Current = from.Current < 0
                                    ? from.Current
                                    : from.Current * -1;
                            else
                                element.Current = from.Current < 0 ? from.Current * -1 : from.Current;
                        }
                    }

                    break;

                #endregion

                // Only changes to properties other than Reference and Current reach ElementChanged
                // listeners.
                default:
                    ElementChanged?.Invoke(this, from, e);

                    break;
            }
        }

        private int _index;

        private string _name;

        private string _badge;

        private IList<AnElement> _elements;

        #endregion

        #region IEquatable Members

        /// <summary>
        /// Index is left out. Elements are compared in order with AnElement.Equals, so the same
        /// elements in a different order are unequal.
        /// </summary>
        public bool Equals(Meter other)
        {
            return other != null &&
                   Name.Equals(other.Name) &&
                   Badge.Equals(other.Badge) &&
                   Element.SequenceEqual(other.Element);
        }

        #endregion
    }
}
