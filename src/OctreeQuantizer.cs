/*
 * Reduces an image's colours with an octree. InitialQuantizePixel feeds every sample pixel into
 * the tree, BuildPalette asks the tree for at most MaxColors colours, and QuantizePixel then maps
 * each pixel to its palette index as a byte. For each depth the tree keeps a linked list of inner
 * nodes that can be merged, along with a leaf count. Each node holds channel sums and a pixel
 * count. If the palette is full and lacks the background colour, BuildPalette moves the background
 * colour onto its nearest palette entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Media;

/// <summary>
/// 八叉树颜色量化器
/// </summary>
public sealed partial class OctreeQuantizer : ColorQuantizer
{
    private readonly Octree _octree;

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="maxColors">允许的最大颜色数</param>
    public OctreeQuantizer(int maxColors = 8)
        : base(false)
    {
        // Values outside 1 to 8 are rejected before the tree is built, and the same value sets the
        // depth at which nodes become leaves.
        if (maxColors < 1 || maxColors > 8)
            throw new ArgumentOutOfRangeException("maxColors", maxColors, "The number of colors should be between 1 and 8.");

        // Construct the octree
        _octree = new Octree(maxColors);
    }

    protected override void InitialQuantizePixel(Color pixel)
    {
        // Add the pixel to the octree
       _octree.AddColor(pixel);
    }

    protected override byte QuantizePixel(Color pixel)
    {
        var paletteIndex = (byte)_octree.GetPaletteIndex(pixel);
        return paletteIndex;
    }

    protected override List<Color> BuildPalette()
    {
        // Get the palette
       ArrayList palette =_octree.Palletize(MaxColors, BackgroundColor);

        // For example, with MaxColors 8, a palette of eight colours that lacks the background
        // colour makes BackgroundColor the closest of those eight. With fewer than eight entries,
        // the background colour is left unchanged.
        if (BackgroundColor != null && !palette.Contains(BackgroundColor.Value) && palette.Count == MaxColors)
        {
            var index = ColorMath.FindNearestIndex(palette.Cast<Color>().ToList(), BackgroundColor.Value);
            BackgroundColor = (Color)palette[index];
        }
        return palette.Cast<Color>().ToList();
    }

    /// <summary>
    /// Class which does the actual quantization
    /// </summary>
    private sealed partial class Octree
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="maxColors">允许的最大颜色数</param>
        public Octree(int maxColors)
        {
            _maxColors = maxColors;
            _leafCount = 0;
            // The nine slots cover depths 0 to 8, the largest leaf depth that maxColors allows.
            _reducibleNodes = new OctreeNode[9];
           // Because maxColors is at least 1, the root at depth 0 is never a leaf, so it becomes
           // the first entry on the depth-0 reducible list.
           _root = new OctreeNode(0, _maxColors, this);
            _previousColor = Colors.Transparent;
            _previousNode = null;
        }
        /// <summary>
        ///掩码数组，用于确定在八叉树的级别下，位属于三个颜色通道
        /// </summary>
        private static readonly int[] Mask = new int[8] {0x80, 0x40, 0x20, 0x10, 0x08, 0x04, 0x02, 0x01};

        /// <summary>
        /// 保留一个颜色量化节点的类
        /// </summary>
        protected sealed partial class OctreeNode
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private OctreeNode _nextReducible;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly OctreeNode[] _children;

            private bool _leaf;

            private int _pixelCount;

            private int _red;

            private int _green;

            private int _blue;

            private int _paletteIndex;

            /// <summary>
            /// 构造方法
            /// </summary>
            /// <param name="level">当前节点的深度级别</param>
            /// <param name="colorBits">颜色量化的等级</param>
            /// <param name="octree">引用主要的量化类</param>
            public OctreeNode(int level, int colorBits, Octree octree)
            {
                // Construct the new node
                _leaf = (level == colorBits);
                _red = _green = _blue = 0;
                _pixelCount = 0;

                // Leaves get no children array and no list link, so only inner nodes can ever be
                // reduced.
                if (_leaf)
                {
                    // 如果是叶节点，那么添加到总的叶子数上
                    octree.Leaves++;

                    // 没有等级了
                    _nextReducible = null;
                    // 没有子节点
                    _children = null;
                }
                else
                {
                    // 增加到可以量化为这个等级的节点指针上。
                    _nextReducible = octree._reducibleNodes[level];
                    // Each new inner node becomes the head of its depth's list and points to the
                    // old head, so every list runs from the newest node to the oldest.
                    octree._reducibleNodes[level] = this;
                    _children = new OctreeNode[8];
                }
            }

        }

        /// <summary>
        /// 根节点
        /// </summary>
        private readonly OctreeNode _root;
        private readonly int _maxColors;
        private int _leafCount;
        /// <summary>
        ///用于定位可约减节点数组的指针
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly OctreeNode[] _reducibleNodes;
        /// <summary>
        /// 当前块的颜色
        /// </summary>
        private Color _previousColor;
        /// <summary>
        /// 每次判定时候对应的节点数
        /// </summary>
        private OctreeNode _previousNode;
    }
}
