/*
 * Hands out colors that have not been given out yet, trying a fixed palette first and then the
 * named colors of System.Drawing.Color, and records every color handed out or inserted. _colors
 * keeps the order in which colors were recorded, and _lookup, keyed by each color's hash code,
 * answers membership. Insert, Remove and Clear update both together, so Count stays in step with
 * the lookup. GetUniqColor checks the record through IsUnique and then records its own choice with
 * Insert, so repeated calls move forward through the palette.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Reflection;

namespace Agilent.BRARENIA.SPT.Tools
{
    public class CagUniqColorList
    {
        protected const int DefaultSize = 16;
        /// <summary>
        /// Colors in the order they were recorded; Count reads this list.
        /// </summary>
        private ArrayList _colors;
        /// <summary>
        /// Search order for GetUniqColor, filled once in the constructor and not changed by any
        /// other method.
        /// </summary>
        private ArrayList _defaultColors;
        /// <summary>
        /// Maps a color's GetHashCode value to the color, so two colors with the same hash code
        /// count as one entry.
        /// </summary>
        private Hashtable _lookup;

        public CagUniqColorList() : this(DefaultSize)
        {
        }

        public CagUniqColorList(int capacity) 
        {
            _lookup = new Hashtable(capacity, CaseInsensitiveHashCodeProvider.Default, CaseInsensitiveComparer.Default);
            _colors = new ArrayList(capacity);
            _defaultColors = new ArrayList();
            // set up one default color list
            _defaultColors.Add(Color.FromArgb(255, 255, 153));
            _defaultColors.Add(Color.FromArgb(255, 209, 132));
            _defaultColors.Add(Color.FromArgb(224, 254, 190));
            _defaultColors.Add(Color.FromArgb(153, 255, 204));
            _defaultColors.Add(Color.FromArgb(204, 204, 255));
            _defaultColors.Add(Color.FromArgb(204, 255, 153));
            _defaultColors.Add(Color.FromArgb(204, 255, 204));
            _defaultColors.Add(Color.FromArgb(204, 255, 255));
            _defaultColors.Add(Color.FromArgb(255, 204, 153));
            _defaultColors.Add(Color.FromArgb(255, 204, 204));
            _defaultColors.Add(Color.FromArgb(255, 204, 255));
            _defaultColors.Add(Color.FromArgb(204, 204, 153));
            _defaultColors.Add(Color.FromArgb(204, 204, 204));
            _defaultColors.Add(Color.FromArgb(255, 255, 204));

            _defaultColors.Add(Color.FromArgb(153, 255, 255));
            _defaultColors.Add(Color.FromArgb(153, 204, 255));
            _defaultColors.Add(Color.FromArgb(153, 153, 255));
            _defaultColors.Add(Color.FromArgb(204, 153, 255));
            _defaultColors.Add(Color.FromArgb(255, 153, 255));
            _defaultColors.Add(Color.FromArgb(255, 153, 204));
            _defaultColors.Add(Color.FromArgb(255, 153, 153));
            _defaultColors.Add(Color.FromArgb(255, 255, 102));
            _defaultColors.Add(Color.FromArgb(153, 255, 153));
            _defaultColors.Add(Color.FromArgb(204, 204, 102));
            _defaultColors.Add(Color.FromArgb(255, 102, 255));
            _defaultColors.Add(Color.FromArgb(102, 255, 255));
            _defaultColors.Add(Color.FromArgb(102, 255, 102));

            _defaultColors.Add(Color.Orange);
            _defaultColors.Add(Color.Blue);
            _defaultColors.Add(Color.Green);
            _defaultColors.Add(Color.Violet);
            _defaultColors.Add(Color.Purple);
            _defaultColors.Add(Color.Fuchsia);
            _defaultColors.Add(Color.Gold);
            _defaultColors.Add(Color.Tomato);
            _defaultColors.Add(Color.Aqua);
            _defaultColors.Add(Color.DarkOrange);
            _defaultColors.Add(Color.PaleGreen);
            _defaultColors.Add(Color.DarkViolet);
            _defaultColors.Add(Color.Orchid);
            _defaultColors.Add(Color.Lime);
        }

        public Color GetUniqColor()
        {
            // Yellow is returned only when no palette entry and no named color is free; Insert
            // then leaves the record unchanged if Yellow is already in it.
            Color color = Color.Yellow;
            bool found = false;
            foreach (Color colorIter in _defaultColors)
            {
                if (IsUnique(colorIter))
                {
                    found = true;
                    color = colorIter;
                    break;
                }
            }
            if (!found)
            {               
                    // Fallback: scan the public static properties of Color, in the order
                    // reflection returns them, for the first Color-typed value not yet recorded.
                    Type type = typeof(System.Drawing.Color);
                    PropertyInfo[] pis = type.GetProperties(BindingFlags.Public | BindingFlags.Static);
                    foreach (PropertyInfo pi in pis)
                    {
                        if (pi.PropertyType.Equals(typeof(System.Drawing.Color)))
                        {
                            Color propertyColor = (Color)pi.GetValue(type, null);
                            if (IsUnique(propertyColor))
                            {
                                found = true;
                                color = propertyColor;
                                break;
                            }
                        }
                    }
            }
            // Recording the choice here is what makes the next call pass over this color.
            Insert(color);
            return color;
        }

        public void Insert(Color value)
        {
            // A duplicate by hash code is ignored, so inserting the same color twice leaves Count
            // unchanged.
            if (!_lookup.ContainsKey(value.GetHashCode()))
            {
                _colors.Insert(_colors.Count, value);
                _lookup.Add(value.GetHashCode(), value);
            }
        }

        /// <summary>
        /// The argument is the hash code key used by _lookup, so callers pass color.GetHashCode()
        /// rather than a list index; an unknown key does nothing.
        /// </summary>
        public void Remove(int value)
        {
            if (_lookup.Contains(value))
            {
                // ArrayList.Remove drops only the first element equal to the stored color.
                _colors.Remove(((Color)_lookup[value]));
                _lookup.Remove(value);
            }
        }

        public bool IsUnique(Color value)
        {
            // An empty record answers true without a lookup.
            if (_lookup.Count == 0)
            {
                return true;
            }

            return !_lookup.ContainsKey(value.GetHashCode());
        }

        public void Clear()
        {
            _colors.Clear();
            _lookup.Clear();
        }

        public int Count
        {
            get { return _colors.Count; }
        }
    }
}
