/*
 * Shows a captured screen image under a dimmed overlay where the user drags four corner handles to
 * outline a quadrilateral, then crops it or straightens it with a perspective warp to save or view
 * it. A caller supplies the image through SetSourceImage and the starting outline through
 * UpdateCornersFromRect. The mouse handlers then edit the shared corners, cornerHandles,
 * selectedIndex, isDragging and currentPoint fields, and each edit invalidates the form so OnPaint
 * redraws from those fields. Menu items and keys either pass control to another tool through
 * ScreenCatcher, run CropAndWarpImage and save or show the result, or close the form.
 */
using AForge.Imaging.Filters;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;

/// <summary> 
/// 截图窗体类（选择区域）
/// </summary> 
public sealed class PerspectiveCropForm : Form
{

    private Point mousePoint = new Point();

    /// <summary> 
    /// 屏幕图片
    /// </summary> 
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Bitmap sourceImage;

    /// <summary> 
    /// 保存对话框
    /// </summary> 
    private SaveFileDialog saveDialog;

    /// <summary>
    /// 获取选择框四个角坐标
    /// </summary>
    private RectangleF[] cornerHandles = new RectangleF[4];

    /// <summary>
    /// 存储选择框四个角坐标
    /// </summary>
    public Point[] corners = new Point[4];

    /// <summary>
    /// Last mouse location from either a press or a move; OnPaint uses it for the dashed preview of
    /// the selected corner.
    /// </summary>
    private Point currentPoint = default(Point);//按下时的点

    /// <summary>
    /// Set only together with selectedIndex when a press lands on a handle, so while it is true
    /// selectedIndex is a valid index; cleared on mouse up.
    /// </summary>
    private bool isDragging = false;

    /// <summary>
    /// 当前所选择点的索引号
    /// </summary> 
    private int selectedIndex = -1;

    /// <summary>
    /// 右键菜单
    /// </summary>
    private AutoSizeContextMenu contextMenu;

    private ToolStripMenuItem toolOneMenuItem;

    private ToolStripMenuItem saveMenuItem;

    private ToolStripMenuItem cropMenuItem;

    private ToolStripMenuItem cancelMenuItem;

    private ToolStripMenuItem toolTwoMenuItem;

    private ToolStripMenuItem toolThreeMenuItem;

    private ToolStripMenuItem toolFourMenuItem;

    private ToolStripMenuItem toolFiveMenuItem;

    private IContainer components = null;

    public PerspectiveCropForm()
    {
        InitializeComponent();//初始化
        // With double buffering and the empty OnPaintBackground, every frame is composed off
        // screen from the source image, which avoids flicker during the frequent Invalidate calls
        // while dragging.
        SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);//获得更好的双缓存功能
        // The default cursor; OnMouseMove swaps to CursorNine while the pointer is over a handle
        // and back again.
        Cursor = CursorSet.CursorTwo;
    }

    /// <summary>
    /// 设置选择框大小
    /// </summary>
    public void UpdateCornersFromRect(Rectangle ClipSize)
    {
        // Example: Rectangle(10, 20, 100, 50) gives corners (10,20), (110,20), (110,70), (10,70)
        // and a first handle square at (5,15) sized 10x10. Until this is called all corners sit at
        // (0,0).
        int x = ClipSize.X;
        int y = ClipSize.Y;
        int w = ClipSize.Width;
        int h = ClipSize.Height;
        corners[0] = new Point(x, y);
        corners[1] = new Point(x + w, y);
        corners[2] = new Point(x + w, y + h);
        corners[3] = new Point(x, y + h);
        for (int i = 0; i < 4; i++)
        {
            cornerHandles[i] = new RectangleF(corners[i].X - 5, corners[i].Y - 5, 10, 10);//给四个角设置椭圆
        }
        Invalidate();//重绘控件
    }

    private Point NormalizePoint(Point a)
    {
        // Returns the given point unchanged; all mouse handlers pass their coordinates through it.
        Point[] gs = { a };
        Point b = gs[0];
        return b;
    }

    /// <summary>
    /// 覆盖默认窗体背景的绘制
    /// </summary>
    /// <param name="e"></param>
    protected override void OnPaintBackground(PaintEventArgs e)
    {
    }

    /// <summary>
    /// 按下鼠标
    /// </summary>
    /// <param name="e"></param>
    protected override void OnMouseDown(MouseEventArgs e)//按下鼠标判断这个点按的是哪个区域
    {
        base.OnMouseDown(e);//调用父类按下鼠标
        currentPoint = NormalizePoint(e.Location);//写入按下时的点的坐标
        bool IsContains = false;//判断是否在四个角内点内
        // Every handle is tested, so if handles overlap the highest matching index wins the
        // selection.
        for (int i = 0; i < 4; i++)
        {
            if (cornerHandles[i].Contains(currentPoint) == true)
            {
                IsContains = isDragging = true;
                selectedIndex = i;//写入当前编辑的索引值
            }
        }
        if (IsContains == false)//如果当前按下的点不在四个角的椭圆内
        {
            if (e.Button == MouseButtons.Left)//左键
            {
                // A left click away from every handle moves the corner selected earlier straight
                // to the click point and rebuilds its handle square.
                if (selectedIndex != -1)
                {
                    cornerHandles[selectedIndex] = new RectangleF(currentPoint.X - 5, currentPoint.Y - 5, 10, 10);//设置四个角的椭圆大小
                    corners[selectedIndex] = currentPoint;
                }
            }
            else if (e.Button == MouseButtons.Right)//右键
            {
                selectedIndex = -1;//取消正在编辑的角点
            }
            // Reached for any button once the press missed every handle, so the selection is
            // always cleared here, including after a left-click move.
            selectedIndex = -1;
        }
        Invalidate();//重绘窗口
    }

    /// <summary> 
    /// 获取截图区域
    /// </summary> 
    /// <returns> 
    /// 截图区域 
    /// </returns> 
    public Rectangle GetCurveBounds()
    {
        // The path is only needed to measure bounds, so it is disposed as soon as they are read.
        using (GraphicsPath vy = new GraphicsPath())//用完就扔了它
        {
            // Passes the four corners through a cardinal spline with tension 10 as an open curve,
            // so the measured bounds can reach past the corner points themselves.
            vy.AddCurve(corners.ToArray(), 10);//添加选择的截图区域
            RectangleF rect = vy.GetBounds();//获取边界
            // The margin scales with screen DPI. Where ScaleByDpi(100) gives 100, bounds of
            // (10,10,50,50) grow to (-90,-90,250,250), and Rectangle.Ceiling then rounds each
            // value up to a whole pixel.
            int inflate = DpiHelper.ScaleByDpi(100);
            rect.Inflate(inflate, inflate);//向外扩展
            return Rectangle.Ceiling(rect);
        }
    }

    /// <summary>
    /// 路径设为曲线返回
    /// </summary>
    /// <param name="ps"></param>
    /// <returns></returns>
    private GraphicsPath CreateCurvePath(Point[] ps)
    {
        // Open cardinal spline with tension 0.7; the caller owns the returned path and must
        // dispose it.
        GraphicsPath path = new GraphicsPath();
        path.AddCurve(ps, 0.7f);
        return path;
    }

    /// <summary>
    /// 局部重绘（根据当前截图范围大小重绘）
    /// </summary>
    /// <param name="rect">重绘范围</param>
    public void InvalidateRegion(Rectangle rect)
    {
        // Grows the area by one pixel on every side to cover anti-aliased edges, so (10,10,20,20)
        // becomes (9,9,22,22).
        rect.Inflate(1, 1);//重绘大小
        Invalidate(rect);
    }

    /// <summary>
    /// 鼠标移动
    /// </summary>
    /// <param name="e"></param>
    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);//调用父类
        mousePoint = currentPoint = NormalizePoint(e.Location);//获取当前鼠标按下的点
        // Hover test runs on every move, dragging or not, so the cursor shows whether a press here
        // would grab a corner.
        if (cornerHandles[0].Contains(currentPoint) || cornerHandles[1].Contains(currentPoint) || cornerHandles[2].Contains(currentPoint) || cornerHandles[3].Contains(currentPoint))
        {
            Cursor = CursorSet.CursorNine;//设置鼠标样式
        }
        else
        {
            Cursor = CursorSet.CursorTwo;//设置鼠标样式
        }
        if (isDragging)//编辑状态下
        {
            // Moves both the handle square and the corner to the pointer, keeping the two arrays
            // in step during the drag.
            cornerHandles[selectedIndex] = new RectangleF(currentPoint.X - 5, currentPoint.Y - 5, 10, 10);//编辑椭圆大小
            corners[selectedIndex] = currentPoint;
        }
        Invalidate();//重绘窗口
    }

    /// <summary>
    /// 鼠标抬起
    /// </summary>
    /// <param name="e"></param>
    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);//调用父类抬起鼠标
        if (isDragging)//编辑模式下
        {
            isDragging = false;
            Invalidate();//重绘窗口
        }
    }

    /// <summary>
    /// 绘制窗口
    /// </summary>
    /// <param name="e"></param>
    protected override void OnPaint(PaintEventArgs e)
    {
        // With no source image set, only the overlay, outline and handles are painted over
        // whatever the buffer holds.
        if (GetSourceImage() != null)
        {
            // 屏幕上画图片
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;//绘图质量为高
            e.Graphics.DrawImage(GetSourceImage(), new Rectangle(0, 0, Width, Height), new Rectangle(0, 0, Width, Height),
                GraphicsUnit.Pixel);//在控件上根据指定的位置与大小绘制指定的图像的某一部分
        }
        var g = e.Graphics;//在控件上进行绘制
        g.SmoothingMode = SmoothingMode.HighQuality;//绘图质量为高
        using (Pen p = new Pen(ThemeColors.HighlightBlue, 2))//设置画笔
        {
            using (Brush clrBack = CreateShadowBrush())//选择框外的遮罩画刷
            {
                using (Brush clrFore = new SolidBrush(Color.Red))//角点填充画刷
                {

                    using (var path = new GraphicsPath())//为绘制的图像创建路径
                    {

                        if (corners != null)
                        {
                            // The form's Bounds rectangle and the corner polygon share one path;
                            // under the path's default alternate fill mode their overlap stays
                            // unfilled, so only the area outside the selection is dimmed.
                            path.AddRectangle(Bounds);
                            path.AddLines(corners);

                            g.FillPath(clrBack, path);//填充范围



                            // The first corner is repeated at the end so DrawLines closes the
                            // outline.
                            var vs = new PointF[5];//截图选择区域的折线数据
                            for (int i = 0; i < corners.Length; i++)
                            {
                                vs[i] = corners[i];
                            }
                            vs[4] = corners[0];//写到最后一个点

                            // Same closed outline, except the selected corner is replaced by
                            // currentPoint. While dragging, these match because OnMouseMove has
                            // already written currentPoint into corners.
                            PointF[] ps = new PointF[5];//编辑框的折线数据
                            for (int i = 0; i < corners.Length; i++)
                            {
                                if (selectedIndex == i)
                                {
                                    ps[i] = currentPoint;
                                }
                                else
                                {
                                    ps[i] = corners[i];
                                }
                            }
                            if (selectedIndex == 0)
                            {
                                // The closing point must follow the substitution too, or the
                                // dashed outline would not return to a moved first corner.
                                ps[4] = (PointF)currentPoint;
                            }
                            else
                            {
                                ps[4] = (PointF)corners[0];
                            }

                            if (selectedIndex != -1)//如果当前有选择点
                            {
                                using (var pDrig = new Pen(ThemeColors.HighlightBlue, 1))//设置拖拽画笔
                                {
                                    pDrig.DashStyle = DashStyle.Custom;
                                    pDrig.DashPattern = new float[] { 4, 4 };
                                    g.DrawLines(pDrig, ps);
                                }
                            }
                            g.DrawLines(p, vs);//绘制截图区域
                            for (int i = 0; i < 4; i++)
                            {
                                g.FillRectangle(clrFore, cornerHandles[i]);
                                if (selectedIndex == i)
                                {
                                    // Red ring around the selected handle: moving it back by 6 and
                                    // widening it by 12 turns a handle at (x-5,y-5) of size 10
                                    // into an ellipse at (x-11,y-11) of size 22.
                                    RectangleF newRect = cornerHandles[i];
                                    var rgDiff = 6;
                                    newRect.Offset(-rgDiff, -rgDiff);
                                    newRect.Size = new SizeF(newRect.Size.Width + rgDiff * 2, newRect.Size.Height + rgDiff * 2);
                                    g.DrawEllipse(Pens.Red, newRect);
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 半透明遮罩画刷返回
    /// </summary>
    /// <returns></returns>
    protected Brush CreateShadowBrush()
    {
        // Alpha 80 out of 255 lets the screen image show through the dark grey mask. A new brush
        // is made on each call, so callers dispose it.
        Brush brush = new SolidBrush(Color.FromArgb(80, 40, 40, 40));
        return brush;
    }

    /// <summary>
    /// 两点距离测量
    /// </summary>
    /// <param name="newPoint"></param>
    /// <param name="oldPoint"></param>
    /// <returns></returns>
    public static int Distance(PointF newPoint, PointF oldPoint)
    {
        double CalcValue = 0;
        // Euclidean length between the points. Convert.ToInt32 rounds to the nearest integer with
        // halves going to the even neighbour. Example: (0,0) to (3,4) gives 5.
        CalcValue = Math.Sqrt((newPoint.X - oldPoint.X) * (newPoint.X - oldPoint.X) + (newPoint.Y - oldPoint.Y) * (newPoint.Y - oldPoint.Y));
        int value = Convert.ToInt32(CalcValue);
        return value;
    }

    /// <summary> 
    /// 设置屏幕图片对象 
    /// </summary> 
    public void SetSourceImage(Bitmap bitmap)
    {
        // Stores the reference as given; OnPaint reads it on every redraw.
        this.sourceImage = bitmap;
    }

    /// <summary> 
    /// 返回屏幕图片对象 
    /// </summary> 
    /// <returns> 
    /// 屏幕图片对象
    /// </returns> 
    public Bitmap GetSourceImage()
    {
        return sourceImage;
    }

    /// <summary>
    /// Returns the image inside the quadrilateral, either as a plain crop when the corners form an
    /// axis-aligned rectangle or as a perspective-corrected image otherwise. The out flag is set to
    /// true on both paths.
    /// </summary>
    public Bitmap CropAndWarpImage(out bool black)//矫正矩形
    {
        var screenBitmap = GetSourceImage();//屏幕图像
        var list = new List<Point>();//创建集合
        var point1 = corners[0];
        var point2 = corners[1];
        var point3 = corners[2];
        var point4 = corners[3];
        list.Add(point1);//添加集合内容
        list.Add(point2);//添加集合内容
        list.Add(point3);//添加集合内容
        list.Add(point4);//添加集合内容
        var q = list.Min(c => c.X);//最小x
        var w = list.Min(c => c.Y);//最小y
        var e = list.Max(c => c.X);//最大x
        var r = list.Max(c => c.Y);//最大y
        var width = e - q;//可用点宽度
        var height = r - w;//可用点高度
        Bitmap resultbitmap = null;
        // Example: corners (10,10), (110,10), (110,60), (10,60) give bounding width 100 and height
        // 50, and every edge matches them, so the crop rectangle is (10,10,100,50). Corners out of
        // their top-left, top-right, bottom-right, bottom-left order fail this test and go to the
        // warp.
        if (width == point2.X - point1.X && height == point4.Y - point1.Y && width == point3.X - point4.X && height == point3.Y - point2.Y)
        {
            resultbitmap = CropImage(screenBitmap, new Rectangle(point1.X, point1.Y, point2.X - point1.X, point4.Y - point1.Y));
            black = true;
            return resultbitmap;
        }
        //获取点位距离
        var distancetmplist = new List<int>();
        var distanceA = Distance(point1, point4);
        var distanceB = Distance(point2, point3);
        distancetmplist.Add(distanceA);
        distancetmplist.Add(distanceB);
        // The output height is the shorter of the left and right edges, and the width below is the
        // shorter of the top and bottom edges. Example: corners (0,0), (100,10), (100,60), (0,50)
        // have left and right edges of 50 and top and bottom edges near 100.5, rounded to 100,
        // giving a 100x50 result.
        height = distancetmplist.Min(c => c);//获取最小点位距离

        var distancetmplist2 = new List<int>();
        var distancetmpB = Distance(point1, point2);
        var distancetmpA = Distance(point4, point3);
        distancetmplist2.Add(distancetmpB);
        distancetmplist2.Add(distancetmpA);
        width = distancetmplist2.Min(c => c);//获取最小点位距离
        //构建原点位
        var originalpoint = new List<AForge.IntPoint>();//点集合 原点
        originalpoint.Add(new AForge.IntPoint(point1.X, point1.Y)); //结构一个新点 原点
        originalpoint.Add(new AForge.IntPoint(point2.X, point2.Y)); //结构一个新点 原点
        originalpoint.Add(new AForge.IntPoint(point3.X, point3.Y)); //结构一个新点 原点
        originalpoint.Add(new AForge.IntPoint(point4.X, point4.Y)); //结构一个新点 原点
        //构建目标
        var simpleQuadrilateralTransformation = new SimpleQuadrilateralTransformation(originalpoint, width, height);//矫正用的
        var img = simpleQuadrilateralTransformation.Apply(screenBitmap);//图像变化
        black = true;
        resultbitmap = img;
        return resultbitmap;
    }

    /// <summary> 
    /// 剪取指定位置的图片 
    /// </summary> 
    /// <param name="screenImage"> 
    /// 原始屏幕图片 
    /// </param> 
    /// <param name="rect"> 
    /// 要剪切的矩形 
    /// </param> 
    /// <returns> 
    /// 剪完的图片 
    /// </returns> 
    public Bitmap CropImage(Image screenImage, Rectangle rect)
    {
        // Copies the rect area of the source pixel for pixel into a new bitmap of the same size.
        // Parts of rect outside the source stay transparent because of the clear below.
        Rectangle dest = new Rectangle(0, 0, rect.Width, rect.Height);//将指定区域从指定图片拷贝到内存
        Bitmap bmp = new Bitmap(dest.Width, dest.Height);//创建图片
        Graphics g = Graphics.FromImage(bmp);//在绘制的图片上进行绘制
        g.InterpolationMode = InterpolationMode.NearestNeighbor;//控制插值模式，最邻近插值
        g.PixelOffsetMode = PixelOffsetMode.Half;//调整像素偏移值，半
        g.Clear(Color.FromArgb(0, 0, 0, 0));//使用透明色清空图片内容
        g.DrawImage(screenImage, dest, rect, GraphicsUnit.Pixel);//矩形区域绘制图像
        // Only the Graphics is released here; the returned bitmap belongs to the caller.
        g.Dispose();//释放绘制工具对象
        Bitmap result = bmp;
        return result;//返回剪好的图像
    }

    /// <summary> 
    /// 按照新的大小生成图片 
    /// </summary> 
    /// <param name="bmp"> 
    /// 原始图片 
    /// </param> 
    /// <param name="newW"> 
    /// 新的宽度 
    /// </param> 
    /// <param name="newH"> 
    /// 新的高度
    /// </param>
    /// <returns>
    /// 按照新的大小生成的图片 
    /// </returns>
    public static Bitmap ResizeImage(Bitmap bmp, int newW, int newH)
    {
        // Stretches the whole source into newW by newH with nearest-neighbour sampling, so pixels
        // are repeated or dropped rather than blended.
        Bitmap b = new Bitmap(newW, newH);//建立图片
        using (Graphics g = Graphics.FromImage(b))
        {
            // 插值算法的质量 
            g.Clear(Color.FromArgb(0, 0, 0, 0));//清空约束范围
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;//插值模式
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;//像素偏移
            g.DrawImage(bmp, 0, 0, newW, newH);//重绘
            // Returning inside the using block still disposes the Graphics but leaves the bitmap
            // to the caller.
            return b;
        }
    }

    private void FormMouseDoubleClick(object sender, MouseEventArgs e)
    {
    }

    /// <summary>
    /// 保存图片
    /// </summary>
    private void SaveImageToFile(Image image)
    {
        saveDialog = new SaveFileDialog();//另存为
        ImageFormat imageFormat;
        int i;
        string resultstr = null;
        char charAt;
        var nowTime = DateTime.Now.ToString(StringTable.ays(1503817842));//当前时间串
        // Drops '/', ':' and spaces from the formatted time so it can be used in a file name; for
        // example 'a/b c:d' becomes 'abcd'.
        for (i = 0; i < nowTime.Length; i++)
        {
            charAt = nowTime[i];
            if (charAt != '/' && charAt != ':' && charAt != ' ')
            {
                resultstr += charAt.ToString();
            }
        }
        saveDialog.Filter = StringTable.ays(1503819396);//保存的图片类型
        saveDialog.Title = StringTable.ays(1503819473);//保存标题
        saveDialog.FileName = OverlayState.GetCaption() + StringTable.ays(1503817919) + resultstr;//保存的路径
        saveDialog.FilterIndex = 0;
        // Brings this topmost form forward before the modal dialog, which is owned by this form.
        WindowHelper.SetTopMost(this);
        if (saveDialog.ShowDialog(this) == DialogResult.OK)
        {
            var saveFilter = Path.GetExtension(saveDialog.FileName);//扩展名
            // Png is the fallback: extensions other than the three checked ones also save as Png.
            imageFormat = ImageFormat.Png;
            // With no extension in the chosen name nothing is written, yet the form still closes
            // below because Close sits outside this check.
            if (saveFilter != string.Empty)
            {
                if (saveFilter == StringTable.ays(1503819552))
                {
                    imageFormat = ImageFormat.Jpeg;
                }
                else if (saveFilter == StringTable.ays(1503819579))
                {
                    imageFormat = ImageFormat.Bmp;
                }
                else if (saveFilter == StringTable.ays(1503819574))
                {
                    imageFormat = ImageFormat.Png;
                }
                else
                {
                    imageFormat = ImageFormat.Png;//图片格式
                }
                DrawingExtensions.SaveImage(image, saveDialog.FileName, imageFormat);//保存到文件
            }
            Close();
        }
    }

    /// <summary>
    /// 控件加载事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void FormLoad(object sender, EventArgs e)
    {
        contextMenu.Renderer = new DropDownRenderer(true);
    }

    /// <summary>
    /// 菜单 保存矫正后的图像
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SaveMenuItemClick(object sender, EventArgs e)
    {
        bool black;
        // CropAndWarpImage always reports true, so the save dialog always opens.
        var image = CropAndWarpImage(out black);//矫正后的图像
        if (black)
        {
            this.SaveImageToFile((Image)image);
        }
    }

    /// <summary>
    /// 菜单 矫正后的图像在查看器中打开
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void CropMenuItemClick(object sender, EventArgs e)
    {
        bool black;
        var image = CropAndWarpImage(out black);//矫正后的图像输出
        if (black)
        {
            // Passes a new Bitmap copy to the viewer, then closes this form.
            ShowInViewer((Image)image);
            Close();
        }
    }

    /// <summary>
    /// 图片在查看器中显示
    /// </summary>
    /// <param name="image"></param>
    private void ShowInViewer(Image image)
    {
        ImageViewer.ShowImage(new Bitmap(image), true);
    }

    /// <summary>
    /// 菜单 取消
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void CancelMenuItemClick(object sender, EventArgs e)
    {
        Close();
    }

    private void FormClosedHandler(object sender, FormClosedEventArgs e)
    {
    }

    private void ToolOneMenuItemClick(object sender, EventArgs e)
    {
        ScreenCatcher.SetActiveTool(StringTable.ays(1503819875));
        // Assigning DialogResult closes the form when it is shown modally; the other tool items
        // follow the same pattern, each with its own tool key.
        DialogResult = DialogResult.OK;
    }

    private void ToolTwoMenuItemClick(object sender, EventArgs e)
    {
        ScreenCatcher.SetActiveTool(StringTable.ays(1503819890));
        DialogResult = DialogResult.OK;
    }

    private void ToolThreeMenuItemClick(object sender, EventArgs e)
    {
        ScreenCatcher.SetActiveTool(StringTable.ays(1503819856));
        DialogResult = DialogResult.OK;
    }

    private void ToolFourMenuItemClick(object sender, EventArgs e)
    {
        ScreenCatcher.SetActiveTool(StringTable.ays(1503819966));
        DialogResult = DialogResult.OK;
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
        switch (e.KeyData)
        {
            // Enter passes the same key as the fourth tool menu item, so it behaves like that
            // item; Escape just closes.
            case Keys.Enter:
                ScreenCatcher.SetActiveTool(StringTable.ays(1503819966));
                DialogResult = DialogResult.OK;
                break;
            case Keys.Escape:
                Close();
                break;
            default:
                break;
        }
    }

    private void ToolFiveMenuItemClick(object sender, EventArgs e)
    {
        ScreenCatcher.SetActiveTool(StringTable.ays(1503819841));
        DialogResult = DialogResult.OK;
    }

    protected override void Dispose(bool disposing)
    {
        // Only the designer container is disposed here; the source image passed in through
        // SetSourceImage is not.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region 自动生成的代码

    /// <summary>
    /// Designer layout for the borderless, topmost, taskbar-hidden form and its context menu. The
    /// menu lists the fifth tool item third. Items two to five show text from the same string-table
    /// key they pass to SetActiveTool, while the first item uses a different key for its text.
    /// </summary>
    private void InitializeComponent()
    {
        this.contextMenu = new AutoSizeContextMenu();
        this.toolOneMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolTwoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolThreeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolFourMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.cropMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.saveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.cancelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolFiveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.contextMenu.SuspendLayout();
        this.SuspendLayout();
        // 
        // contextMenu
        // 
        this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.toolOneMenuItem,
        this.toolTwoMenuItem,
        this.toolFiveMenuItem,
        this.toolThreeMenuItem,
        this.toolFourMenuItem,
        this.cropMenuItem,
        this.saveMenuItem,
        this.cancelMenuItem});
        this.contextMenu.Name = StringTable.ays(1503817956);
        this.contextMenu.ShowImageMargin = false;
        this.contextMenu.Size = new System.Drawing.Size(156, 202);
        // 
        // toolOneMenuItem
        // 
        this.toolOneMenuItem.Name = StringTable.ays(1503816828);
        this.toolOneMenuItem.Size = new System.Drawing.Size(155, 22);
        this.toolOneMenuItem.Text = StringTable.ays(1503820186);
        this.toolOneMenuItem.Click += new System.EventHandler(this.ToolOneMenuItemClick);
        // 
        // toolTwoMenuItem
        // 
        this.toolTwoMenuItem.Name = StringTable.ays(1503816877);
        this.toolTwoMenuItem.Size = new System.Drawing.Size(155, 22);
        this.toolTwoMenuItem.Text = StringTable.ays(1503819890);
        this.toolTwoMenuItem.Click += new System.EventHandler(this.ToolTwoMenuItemClick);
        // 
        // toolThreeMenuItem
        // 
        this.toolThreeMenuItem.Name = StringTable.ays(1503816862);
        this.toolThreeMenuItem.Size = new System.Drawing.Size(155, 22);
        this.toolThreeMenuItem.Text = StringTable.ays(1503819856);
        this.toolThreeMenuItem.Click += new System.EventHandler(this.ToolThreeMenuItemClick);
        // 
        // toolFourMenuItem
        // 
        this.toolFourMenuItem.Name = StringTable.ays(1503813940);
        this.toolFourMenuItem.Size = new System.Drawing.Size(155, 22);
        this.toolFourMenuItem.Text = StringTable.ays(1503819966);
        this.toolFourMenuItem.Click += new System.EventHandler(this.ToolFourMenuItemClick);
        // 
        // cropMenuItem
        // 
        this.cropMenuItem.Name = StringTable.ays(1503813989);
        this.cropMenuItem.Size = new System.Drawing.Size(155, 22);
        this.cropMenuItem.Text = StringTable.ays(1503813974);
        this.cropMenuItem.Click += new System.EventHandler(this.CropMenuItemClick);
        // 
        // saveMenuItem
        // 
        this.saveMenuItem.Name = StringTable.ays(1503814053);
        this.saveMenuItem.Size = new System.Drawing.Size(155, 22);
        this.saveMenuItem.Text = StringTable.ays(1503814038);
        this.saveMenuItem.Click += new System.EventHandler(this.SaveMenuItemClick);
        // 
        // cancelMenuItem
        // 
        this.cancelMenuItem.Name = StringTable.ays(1503814117);
        this.cancelMenuItem.Size = new System.Drawing.Size(155, 22);
        this.cancelMenuItem.Text = StringTable.ays(1503814102);
        this.cancelMenuItem.Click += new System.EventHandler(this.CancelMenuItemClick);
        // 
        // toolFiveMenuItem
        // 
        this.toolFiveMenuItem.Name = StringTable.ays(1503816911);
        this.toolFiveMenuItem.Size = new System.Drawing.Size(155, 22);
        this.toolFiveMenuItem.Text = StringTable.ays(1503819841);
        this.toolFiveMenuItem.Click += new System.EventHandler(this.ToolFiveMenuItemClick);
        // 
        // PerspectiveCropForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.White;
        this.ClientSize = new System.Drawing.Size(284, 261);
        this.ContextMenuStrip = this.contextMenu;
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.Name = StringTable.ays(1503817008);
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.TopMost = true;
        this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormClosedHandler);
        this.Load += new System.EventHandler(this.FormLoad);
        this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.FormMouseDoubleClick);
        this.contextMenu.ResumeLayout(false);
        this.ResumeLayout(false);

    }
    #endregion
}
