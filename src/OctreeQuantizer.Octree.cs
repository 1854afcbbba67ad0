using System.Collections;
using System.Windows.Media;

public sealed partial class OctreeQuantizer
{
    private sealed partial class Octree
    {
        /// <summary>
        /// Number of leaves, each one a palette colour.
        /// </summary>
        public int Leaves
        {
            get { return _leafCount; }
            set { _leafCount = value; }
        }

        /// <summary>
        /// Adds a pixel; a run of the same colour goes straight to the leaf the last one reached.
        /// </summary>
        public void AddColor(Color pixel)
        {
            // Reduce clears _previousNode, so this shortcut is only taken while the cached leaf is
            // still in the tree.
            if (_previousColor == pixel && _previousNode != null)
            {
                _previousNode.Increment(pixel);
            }
            else
            {
                _previousColor = pixel;
                _root.AddColor(pixel, _maxColors, 0, this);
            }
        }

        public int GetPaletteIndex(Color pixel)
        {
            return _root.GetPaletteIndex(pixel, 0);
        }

        /// <summary>
        /// Folds the deepest reducible nodes until at most colorCount leaves remain, then lists one
        /// averaged colour per leaf. A background colour is added when there is room for it.
        /// </summary>
        public ArrayList Palletize(int colorCount, Color? background)
        {
            while (Leaves > colorCount)
            {
                Reduce();
            }
            ArrayList palette = new ArrayList(Leaves);
            int paletteIndex = 0;
            _root.ConstructPalette(palette, ref paletteIndex);
            // The background colour goes last, and no leaf maps to its index.
            if (background.HasValue && palette.Count < colorCount && !palette.Contains(background.Value))
            {
                palette.Add(background.Value);
            }
            return palette;
        }

        private void Reduce()
        {
            // The deepest level is folded first, so colours that differ only in low bits merge
            // before coarser ones.
            int index = _maxColors - 1;
            while (index > 0 && _reducibleNodes[index] == null)
            {
                index--;
            }
            OctreeNode node = _reducibleNodes[index];
            _reducibleNodes[index] = node.NextReducible;
            Leaves -= node.Reduce();
            // The node cached here may have just been merged and detached. Clearing it stops later
            // pixels from being counted into it.
            _previousNode = null;
        }

        private static int ChildIndex(Color pixel, int level)
        {
            int mask = Mask[level];
            // With a mask of 0x80, the pixel (200,100,150) gives 4|0|1 = 5.
            return ((pixel.R & mask) != 0 ? 4 : 0) | ((pixel.G & mask) != 0 ? 2 : 0) | ((pixel.B & mask) != 0 ? 1 : 0);
        }

        protected sealed partial class OctreeNode
        {
            public OctreeNode NextReducible
            {
                get { return _nextReducible; }
            }

            public void AddColor(Color pixel, int colorBits, int level, Octree octree)
            {
                if (_leaf)
                {
                    Increment(pixel);
                    octree._previousNode = this;
                }
                else
                {
                    int index = ChildIndex(pixel, level);
                    if (_children[index] == null)
                    {
                        _children[index] = new OctreeNode(level + 1, colorBits, octree);
                    }
                    _children[index].AddColor(pixel, colorBits, level + 1, octree);
                }
            }

            public void Increment(Color pixel)
            {
                _pixelCount++;
                _red += pixel.R;
                _green += pixel.G;
                _blue += pixel.B;
            }

            /// <summary>
            /// Merges the children into this node and returns how many leaves that removed.
            /// </summary>
            public int Reduce()
            {
                int children = 0;
                for (int index = 0; index < 8; index++)
                {
                    if (_children[index] != null)
                    {
                        _red += _children[index]._red;
                        _green += _children[index]._green;
                        _blue += _children[index]._blue;
                        _pixelCount += _children[index]._pixelCount;
                        children++;
                        _children[index] = null;
                    }
                }
                _leaf = true;
                // The node itself becomes a leaf, so merging 3 children lowers the leaf count by
                // 2.
                return children - 1;
            }

            public void ConstructPalette(ArrayList palette, ref int paletteIndex)
            {
                if (_leaf)
                {
                    // Indexes follow a depth-first walk in child order 0 to 7.
                    _paletteIndex = paletteIndex++;
                    // The average uses integer division. For example, red sums of 301 over 2
                    // pixels give 150.
                    palette.Add(Color.FromRgb((byte)(_red / _pixelCount), (byte)(_green / _pixelCount), (byte)(_blue / _pixelCount)));
                }
                else
                {
                    for (int index = 0; index < 8; index++)
                    {
                        if (_children[index] != null)
                        {
                            _children[index].ConstructPalette(palette, ref paletteIndex);
                        }
                    }
                }
            }

            public int GetPaletteIndex(Color pixel, int level)
            {
                if (_leaf)
                {
                    return _paletteIndex;
                }
                OctreeNode child = _children[ChildIndex(pixel, level)];
                return child != null ? child.GetPaletteIndex(pixel, level + 1) : _paletteIndex;
            }
        }
    }
}
