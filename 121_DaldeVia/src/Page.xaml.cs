/*
 * Draws an animated multi-series line chart in a Silverlight page and lets page script drive it
 * through its ScriptableMember methods. Script sets the language, titles and a comma-separated
 * legend text, then calls draw to lay out animated axes, gridlines and legend swatches. It then
 * feeds each sample through setData as one comma-separated row of values plus a time label.
 * setData keeps a rolling window of at most 15 rows, picks a y-axis scale from their largest
 * value, redraws every point, polyline and time label, and stores joined strings for script to
 * read back. Created elements are tracked by name in two lists: per-sample shapes in
 * nameLabelList_root, removed by clearChart on every setData, and axes, legend and color board in
 * nameLabelList_color, removed by clearColor; clearAll empties both, the data and the added
 * animations.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Collections.Generic;
using System.Windows.Browser;
using System.Globalization;

namespace DaldeVia
{
    public partial class Page : UserControl
    {
        //x轴
        private double originX = 565;
        //y轴
        private double originY = 300;
        //坐标轴最大值
        private double max = 0;
        //坐标轴部分每节权值
        private double eachAxis = 0;
        //设定内容显示区坐标轴部分的像素长度
        private double displayAreaHeight = 210;
        //设置语言，默认英语
        private string currentLanguage = "en";
        //设置色块的标注
        private string colorLabel = "";
        //当前要显示的数据
        private string currentData = "";
        //底部标签
        private string bottomLabel = "";
        //左侧标签
        private string leftLabel = "";
        //色块对应的数据
        private string colorUsedData = "";
        //保存y轴数据的集合
        List<List<double>> dataList = new List<List<double>>();
        //保存x轴数据的集合
        List<string> timeList = new List<string>();
        //色块颜色值数据
        string[] colorData = new string[]{
                    "#1d69cf"
                    , "#f49603"
                    , "#0a8800"
                    , "#d11919"
                    , "#7300ba"
                    , "#009897"
                    , "#3f5501"
                    , "#f03800"
                    , "#ff0000"
                    
                    , "#262626"
                    , "#081a3e"
                    , "#2d1c8e"
                    , "#6a1342"
                    , "#b35e20"
                    , "#0f3a62"
            };
        //用来记录setdata方法被执行了几次
        int setTimeoutCount = 0;
        //是否初始化
        bool chartInit = false;
        //根节点上对象的集合
        List<string> nameLabelList_root = new List<string>();
        //内容显示部分的对象集合（随时会被ajax请求刷新）
        List<string> nameLabelList_color = new List<string>();
        //动画集合
        List<DoubleAnimation> aniLabelList = new List<DoubleAnimation>();

        /// <summary>
        /// The storyboard of the page's resources, under its key (WPF makes no field of a resource's name).
        /// </summary>
        private Storyboard LayoutAnimation
        {
            // The cast throws if the resource is missing or is not a Storyboard; every animation
            // made by bandAnimation is added to this one storyboard.
            get { return (Storyboard)LayoutRoot.Resources["LayoutAnimation"]; }
        }

        //初始化组建
        public Page()
        {
            // The named elements used by the setters, such as topTitle and LayoutRoot, are created
            // here, so this has to run before script can call in.
            InitializeComponent();
            // Page script reaches every ScriptableMember method through the name "MELLATRASrc".
            HtmlPage.RegisterScriptableObject("MELLATRASrc", this);
        }

        /*
         * 设置组建
         **/
        [ScriptableMember]
        public void setLanguage(string language)
        {
            // Read only by getLimitTitle, where "ja" halves the allowed label length; it affects
            // only labels built after this call.
            currentLanguage = language;
        }

        [ScriptableMember]
        public void setTopTitle(string topTitle)
        {
            // Writes straight into the XAML text element; the matching getter reads the same
            // element back, so script sees exactly what is shown.
            this.topTitle.Text = topTitle;
        }


        [ScriptableMember]
        public string getTopTitle()
        {
            return topTitle.Text;
        }
        [ScriptableMember]
        public void setLeftTitle(string leftTitle)
        {
            this.leftTitle.Text = leftTitle;
        }


        [ScriptableMember]
        public string getLeftTitle()
        {
            return leftTitle.Text;
        }

        [ScriptableMember]
        public void setBottomTitle(string bottomTitle)
        {
            this.bottomTitle.Text = bottomTitle;
        }
        [ScriptableMember]
        public string getBottomTitle()
        {
            return bottomTitle.Text;
        }
        [ScriptableMember]
        public void setColorLabel(string data)
        {
            // One legend name per series, in series order; draw splits it on "," and colors item i
            // with getColor(i), so it must be set before draw builds the legend.
            colorLabel = data;
        }

        [ScriptableMember]
        public string getColorLabel()
        {
            return colorLabel;
        }

        [ScriptableMember]
        public string getColorData()
        {
            // Filled by setData with the color of each series joined by commas, e.g.
            // "#1d69cf,#f49603" for two series; empty until the first setData.
            return colorUsedData;
        }

        [ScriptableMember]
        public string getData()
        {
            // Rows of the current window, oldest first, values joined by "," and rows by "|", e.g.
            // "1,2|3,4".
            return currentData;
        }

        [ScriptableMember]
        public string getBottomLabel()
        {
            // Time labels of the window, oldest first, joined by commas.
            return bottomLabel;
        }

        [ScriptableMember]
        public string getLeftLabel()
        {
            // The five axis values in ascending order, e.g. "2,4,6,8,10" when each band is 2.
            return leftLabel;
        }
        /// <summary>
        /// 接收ajax请求返回的数据方法
        /// </summary>
        /// <param name="data">y轴数据</param>
        /// <param name="time">x轴数据</param>
        [ScriptableMember]
        public void setData(string data, string time)
        {
            //清空上一次绘制的图形
            clearChart();
            //添加x轴数据
            timeList.Add(time);
            //对y轴数据进行分割
            string[] splittedData = data.Split(',');
            //保存y轴数据
            List<double> tmpDataList = new List<double>();
            for (int i = 0; i < splittedData.Length; i++)
            {
                // Parsed with the invariant culture, so "." is the decimal separator whatever the
                // browser's locale; an item that is not a number makes double.Parse throw.
                tmpDataList.Add(double.Parse(splittedData[i], CultureInfo.InvariantCulture));
            }
            // Each call adds exactly one row; drawing indexes series by dataList[0].Count, so
            // every row is expected to carry as many values as the oldest one.
            dataList.Add(tmpDataList);
            //如果x轴数据的数量大于15就进一位
            if (dataList.Count > 15)
            {
                //从起始位置删除一个元素
                dataList.Remove(dataList[0]);
                // The time label is dropped together with its row so both lists stay aligned by
                // index; 15 rows fill the x positions 75, 110, ..., 565 that draw's gridlines
                // mark.
                timeList.Remove(timeList[0]);
            }
            //开始计算max的值
            double sourceMax = 0;
            // Scans every value in the window, so max can fall again once a large sample scrolls
            // out; starting from 0 means a window with no positive value gives max 0.
            if (dataList.Count > 0)
            {
                for (int i = 0; i < dataList.Count; i++)
                {
                    for (int j = 0; j < dataList[i].Count; j++)
                    {
                        if (sourceMax < dataList[i][j])
                        {
                            sourceMax = dataList[i][j];
                        }
                    }
                }
                max = sourceMax;
            }
            //计算坐标轴部分每一节的权值
            if (max <= 4096)
            {
                // Each later test that passes overwrites the step, so the highest threshold
                // exceeded wins: a peak of 15000 passes 4096 and 10240 but not 20480, giving 4.
                eachAxis = 1;
            }
            if (max > 4096)
            {
                eachAxis = 2;
            }
            if (max > 10240)
            {
                eachAxis = 4;
            }
            if (max > 20480)
            {
                eachAxis = 8;
            }
            if (max > 40960)
            {
                // The axis top is then eachAxis*5*1024: with a peak of 15000, eachAxis 4 gives max
                // 20480, so each of the five bands covers 4096 units. The largest top is 16*5*1024
                // = 81920; larger values plot above the top gridline.
                eachAxis = 16;
            }
            //计算控件最大值
            max = eachAxis * 5 * 1024;
            //y轴权值文本重绘
            for (int i = 0; i < 5; i++)
            {
                // Relabels the five tick labels draw created, top down: label i shows
                // eachAxis*(5-i), e.g. 20,16,12,8,4 for eachAxis 4. If draw has not run, FindName
                // returns null and setting Text throws.
                TextBlock valueBlock = (TextBlock)LayoutRoot.FindName("y_axis_value" + i);
                valueBlock.Text = (eachAxis * 5 - eachAxis * i).ToString();
            }
            //开始计算要显示的数据
            currentData = "";
            bottomLabel = "";
            leftLabel = "";
            colorUsedData = "";

            // The script-readable strings are rebuilt from scratch on every call.
            for (int i = 0; i < dataList.Count; i++)
            {
                for (int j = 0; j < dataList[i].Count; j++)
                {

                    currentData = currentData + dataList[i][j] + ",";
                }
                // Swaps the row's trailing "," for "|"; the last "|" is cut after all rows, so
                // rows [1,2] and [3,4] give "1,2|3,4".
                currentData = currentData.Substring(0, currentData.Length - 1) + "|";
            }

            for (int i = 0; i < timeList.Count; i++)
            {
                bottomLabel = bottomLabel + timeList[i] + ",";
            }
            // Counting i down from 4 makes leftLabel ascend from the bottom value, the reverse of
            // the on-screen top-down order.
            for (int i = 4; i >= 0; i--)
            {
                leftLabel = leftLabel + (eachAxis * 5 - eachAxis * i).ToString() + ",";
            }
            // Colors are listed for as many series as the oldest row has.
            if (dataList.Count > 0)
            {
                for (int i = 0; i < dataList[0].Count; i++)
                {
                    colorUsedData = colorUsedData + getColor(i) + ",";
                }
            }

            // Each string ends with one extra separator; setData always holds at least one row and
            // one time label, so none is empty and the cut never goes below zero length.
            currentData = currentData.Substring(0, currentData.Length - 1);
            bottomLabel = bottomLabel.Substring(0, bottomLabel.Length - 1);
            leftLabel = leftLabel.Substring(0, leftLabel.Length - 1);
            colorUsedData = colorUsedData.Substring(0, colorUsedData.Length - 1);
            //计算坐标轴显示部分的一个像素对应多少个单位数量
            double rate = displayAreaHeight / max;

            // rate maps units to pixels over the 210 px between y=300 and y=90: with max 20480 a
            // value of 10240 sits 105 px up, at y=195.
            if (dataList.Count > 0)
            {
                //显示坐标轴下侧的时间文本
                for (int i = dataList.Count - 1; i >= 0; i--)
                {
                    // The newest row (largest i) gets its label at x=573 and each older one 35 px
                    // further left, so the axis reads oldest to newest; labels are cut to 10
                    // characters with the full text as tooltip and turned 90 degrees.
                    addRotateTextBlock("memoryTimeLabel_" + (i), getLimitTitle(timeList[i], 10), timeList[i], 306, (originX + 8) - 35 * (dataList.Count - i - 1), "#000000", 10, 1, 90, 10, false);
                }
                //画红线之前，需要先初始化节点，把节点弄到最上面
                for (int i = 0; i < dataList[0].Count; i++)
                {

                    // One polyline per series i, collecting its value from every row, newest
                    // first.
                    PointCollection points = new PointCollection();
                    for (int j = dataList.Count - 1; j >= 0; j--)
                    {
                        //画点
                        String tmpName = "memoryPoint_" + i + '_' + j;
                        // The 5x5 circle is offset by 2.5 on both axes so its center sits on the
                        // data point; its tooltip is the raw value, to which addEllipse appends
                        // "M", and ZIndex 10 keeps it above the path drawn next.
                        Ellipse ellipse = addEllipse(tmpName, dataList[j][i] + "", originY - 2.5 - rate * dataList[j][i], (originX - 2.5) - 35 * (dataList.Count - j - 1), 5, 5, 1, getColor(i), 1, 10);
                        // Hover handlers enlarge the circle around the same center and shrink it
                        // back on leave.
                        ellipse.MouseEnter += new MouseEventHandler(memoryPointOver);
                        ellipse.MouseLeave += new MouseEventHandler(memoryPointOut);
                        Point tmpPoint = new Point(originX - 35 * (dataList.Count - j - 1), (originY - rate * dataList[j][i]));
                        points.Add(tmpPoint);
                    }
                    // The path starts at the newest point, which is also the first entry of
                    // points, so its first segment has zero length; the rest runs leftward through
                    // older points.
                    addPath("memoryPath_" + i, originX, originY - rate * dataList[dataList.Count - 1][i], getColor(i), points);

                }

            }
            //此处为setTimeoutCount
            setTimeoutCount = setTimeoutCount + 1;
            // colorPanelClick zeroes this counter when it opens the color board, so the board is
            // removed on the fifth setData after it opened.
            if (setTimeoutCount == 5)
            {
                nameLabelList_color.Remove("memoryNColorBoard");
                LayoutRoot.Children.Remove((UIElement)LayoutRoot.FindName("memoryNColorBoard"));
            }
        }
        [ScriptableMember]
        public void draw()
        {
            // Everything drawn below is registered in nameLabelList_color, so clearColor removes
            // it; all animations start together at LayoutAnimation.Begin.
            if (!chartInit)
            {
                //绘制坐标轴
                addLine("y_main_axis", 74, 305, 74, 305, "#000000", 1, 1, nameLabelList_color);
                // Both axes start as zero-length lines at the corner and grow by animation: the y
                // axis at x=74 from y 305 up to 90, the x axis at y=300 from x 70 to 570.
                addLine("x_main_axis", 70, 300, 70, 300, "#000000", 1, 1, nameLabelList_color);

                //绘制y轴0文本
                addWidthText("y_axis_value_zero", "0", "", (300 - 8), 40, "#000000", 10, 0, 10, false, 20, TextAlignment.Right, nameLabelList_color);

                //绘制动画=========================
                //绘制y轴0文本动画
                bandAnimation("y_axis_value_zero", 0, 1, "Line.Opacity", 0.5, 0.5);
                //绘制坐标动画
                bandAnimation("y_main_axis", 305, 90, "Line.Y2", 0, 0.5);
                bandAnimation("x_main_axis", 70, 570, "Line.X2", 0, 0.5);             //x轴大刻度
                //内部x轴绘制
                for (int i = 1; i < 15; i++)
                {
                    // Vertical gridlines at x = 75+35i for i 1..14 (110 to 565) match the x
                    // positions setData uses for points; each grows from y 300 to 90 while its
                    // tick below the axis fades in after 0.5 s.
                    addLine("x_bk_" + i, 75 + 35 * i, 300, 75 + 35 * i, 300, "#ababab", 1, 1, nameLabelList_color);
                    addLine("x_axis_" + i, 75 + 35 * i, 300, 75 + 35 * i, 305, "#000000", 1, 0, nameLabelList_color);
                    bandAnimation("x_bk_" + i, 300, 90, "Line.Y2", 0, 0.5);
                    bandAnimation("x_axis_" + i, 0, 1, "Line.Opacity", 0.5, 0.5);
                }

                //内部y轴绘制
                for (int i = 0; i < 5; i++)
                {
                    //y轴大标尺
                    addLine("y_large_axis_" + i, 74, 90 + 42 * i, 69, 90 + 42 * i, "#000000", 1, 0, nameLabelList_color);

                    //y轴对应权值
                    addWidthText("y_axis_value" + i, (5 - i).ToString(), "", (90 + 42 * i - 8), 40, "#000000", 10, 0, 10, false, 20, TextAlignment.Right, nameLabelList_color);
                    //y轴内部
                    addLine("y_bk_" + i, 75, 90 + 42 * i, 75, 90 + 42 * i, "#ababab", 1, 1, nameLabelList_color);
                    //动画
                    bandAnimation("y_bk_" + i, 75, 565, "Line.X2", 0, 0.5);
                    // Five bands 42 px apart at y 90, 132, 174, 216 and 258 fill the 210 px area
                    // down to the x axis at 300; each label sits 8 px above its line to center 10
                    // pt text on it, starts as 5..1 and is rewritten by setData for the chosen
                    // step.
                    bandAnimation("y_axis_value" + i, 0, 1, "Line.Opacity", 0.5, 0.5);
                    //y轴大标尺动画
                    bandAnimation("y_large_axis_" + i, 0, 1, "Line.Opacity", 0.5, 0.5);
                    //y轴小标尺
                    for (int j = 1; j < 5; j++)
                    {
                        //绘制
                        addLine("y_small_axis_" + i + '_' + j, 74, 90 + 42 * i + 8 * j, 71, 90 + 42 * i + 8 * j, "#000000", 1, 0, nameLabelList_color);
                        // Four minor ticks per band, 8 px apart below each major tick, fade in
                        // with the others.
                        bandAnimation("y_small_axis_" + i + '_' + j, 0, 1, "Line.Opacity", 0.5, 0.5);
                    }
                    
                }

                //====================绘制色块值

                string[] splittedColorLabel = colorLabel.Split(',');
                // Legend items flow four per row: column i%4 sets left 80+110*column and each new
                // row adds 15 to the top of 55. Item 5, for example, is row 1, column 1: swatch at
                // top 70, left 190, text at left 208.
                int rowNum = 0;
                // Split of an empty string yields one empty item, so this check is what keeps an
                // empty colorLabel from drawing a blank legend entry.
                if (colorLabel != "")
                {
                    for (int i = 0; i < splittedColorLabel.Length; i++)
                    {
                        int lang = 0;
                        int y = i;
                        if (i % 4 == 0 && i != 0)
                        {
                            rowNum = rowNum + 1;
                        }
                        lang = rowNum * 15; ;
                        y = i % 4;
                        //色块及文本标签绘制
                        Rectangle panel = addPanelRectangle("memoryNColorPanel_" + i, (55 + lang), (80 + 110 * y), 12, 12, 3, 3,0,getColor(i));
                        // Names are cut to 12 characters (6 for "ja") with the full name as
                        // tooltip and drawn in the series color; swatch and text start at opacity
                        // 0 and fade in.
                        addWidthText("memoryNColorText_" + i, getLimitTitle(splittedColorLabel[i],12), splittedColorLabel[i], (55 + lang), (98 + 110 * y), getColor(i), 10, 0, 100, false,80,TextAlignment.Left,nameLabelList_color);
                        //动画
                        bandAnimation("memoryNColorPanel_" + i, 0, 1, "Rectangle.Opacity", 0, 0.8); ;
                        bandAnimation("memoryNColorText_" + i, 0, 1, "TextBlock.Opacity", 0, 0.5); ;

                        // Only swatches, not their texts, respond to hover and click; the click
                        // opens the color board.
                        panel.MouseEnter += new MouseEventHandler(colorPanelOver);
                        panel.MouseLeave += new MouseEventHandler(colorPanelOut);
                        panel.MouseLeftButtonUp += new MouseButtonEventHandler(colorPanelClick);

                    }

                }
                //绑定红线事件
                canvas_forRedLine.MouseMove += new MouseEventHandler(axisLineMove);
                // The hover line and its value box are XAML elements over canvas_forRedLine; these
                // handlers show, move and hide them.
                canvas_forRedLine.MouseEnter += new MouseEventHandler(axisLineDisplay);
                canvas_forRedLine.MouseLeave += new MouseEventHandler(axisLineHidden);
                //=======================
                LayoutAnimation.Begin();
            }
        }


        [ScriptableMember]
        public void clearAll()
        {
            //组建动画停止
            LayoutAnimation.Stop();
            // Removes exactly the animations bandAnimation added, leaving any the XAML storyboard
            // defines itself; the list is emptied afterwards so the next draw starts fresh.
            for (int i = aniLabelList.Count, j = 0; j < i; j++)
            {
                LayoutAnimation.Children.Remove(aniLabelList[j]);
            }
            aniLabelList.Clear();
            //清空要绘制的数据
            dataList.Clear();
            // The next setData starts a new window; max and setTimeoutCount keep their old values
            // until then.
            timeList.Clear();
            //清空已经绘制的图形
            clearChart();
            //清空内容显示部分的图形
            clearColor();
            //去掉红线事件
            canvas_forRedLine.MouseMove -= new MouseEventHandler(axisLineMove);
            // Removing with new delegate instances works because delegates compare equal by target
            // and method.
            canvas_forRedLine.MouseEnter -= new MouseEventHandler(axisLineDisplay);
            canvas_forRedLine.MouseLeave -= new MouseEventHandler(axisLineHidden);
        }
        public void clearColor()
        {
            //删除图形元素
            for (int i = nameLabelList_color.Count, j = 0; j < i; j++)
            {
                // The count is read once before the loop; each name is looked up in LayoutRoot's
                // namescope and the element removed from its children.
                LayoutRoot.Children.Remove((UIElement)LayoutRoot.FindName(nameLabelList_color[j]));
            }

            nameLabelList_color.Clear();
        }


        public void clearChart()
        {
            //删除图形元素
            for (int i = nameLabelList_root.Count, j = 0; j < i; j++)
            {
                // Removes every point, polyline and time label the last setData drew.
                LayoutRoot.Children.Remove((UIElement)LayoutRoot.FindName(nameLabelList_root[j]));
            }

            nameLabelList_root.Clear();
        }
        /**
         *
         * 以下为控件事件方法
         */

        //记录色块的显示选择过程事件============================================================================
        private void colorPanelOver(object sender, MouseEventArgs e)
        {
            // Shared hover look for legend and board swatches: hand cursor and a 1 px black
            // outline, which colorPanelOut hides again by zeroing the thickness.
            Rectangle rectangle = (Rectangle)sender;
            rectangle.Cursor = System.Windows.Input.Cursors.Hand;
            rectangle.StrokeThickness = 1;
            rectangle.Stroke = new SolidColorBrush(Colors.Black);

        }

        private void colorPanelOut(object sender, MouseEventArgs e)
        {
            Rectangle rectangle = (Rectangle)sender;
            rectangle.StrokeThickness = 0;
        }

        private void colorPanelClick(object sender, MouseButtonEventArgs e)
        {
            Rectangle rectangle = (Rectangle)sender;
            //获取数组下标
            int index = int.Parse(rectangle.Name.Substring(18, rectangle.Name.Length - 18));
            // The board opens at top 65 and left 98+110*(index%4), next to the clicked item's
            // column; any open board is removed first so only one exists.
            int panelIndex = index % 4;
            nameLabelList_color.Remove("memoryNColorBoard");
            LayoutRoot.Children.Remove((UIElement)LayoutRoot.FindName("memoryNColorBoard"));
            Canvas canvasBoard = getCanvasBoard("memoryNColorBoard",index, 65, 98 + 110 * panelIndex, 73, 73, "#B8E8FE");

            // Zeroing the counter makes setData remove this board on its fifth call from now.
            setTimeoutCount = 0;
        }
        private void colorBoardClick(object sender, MouseButtonEventArgs e)
        {

            Rectangle rectangle = (Rectangle)sender;
            String name = rectangle.Name;
            // Board swatch names are "small_memoryNColorBoard" (23 characters) + legend index +
            // "_" + swatch number, so "small_memoryNColorBoard3_7" yields oldIndex 3 and newIndex
            // 7.
            int lastIndex = name.LastIndexOf('_');

            int oldIndex = int.Parse(name.Substring(23, lastIndex - 23));
            int newIndex = int.Parse(name.Substring(lastIndex + 1, name.Length - lastIndex - 1));
            // The legend swatch and text are recolored at once; points and lines keep their old
            // color until the next setData redraws them and refreshes colorUsedData.
            changeColorData(oldIndex, newIndex);
            nameLabelList_color.Remove("memoryNColorBoard");
            LayoutRoot.Children.Remove((UIElement)LayoutRoot.FindName("memoryNColorBoard"));
            Rectangle mainRectangle = (Rectangle)LayoutRoot.FindName("memoryNColorPanel_" + oldIndex);
            TextBlock textBlck = (TextBlock)LayoutRoot.FindName("memoryNColorText_" + oldIndex);
            mainRectangle.Fill = new SolidColorBrush(argbToColor(stringToArgbString(getColor(oldIndex))));
            textBlck.Foreground = new SolidColorBrush(argbToColor(stringToArgbString(getColor(oldIndex))));
        }
        //修改色块颜色
        private void changeColorData(int oldIndex, int newIndex)
        {
            // Changes slot oldIndex%15, the same slot getColor reads, so series 3 and 18 share a
            // color; the new value comes from the fixed palette, so swatch 15 wraps to the first
            // color.
            colorData[oldIndex % 15] = getStaticColor(newIndex);
        }

        //颜色获取函数
        private string getStaticColor(int index)
        {
            // Uses a fixed copy of the starting palette that changeColorData never touches, so the
            // board always offers the original 15 colors; indexes above 14 wrap mod 15 and a
            // negative index throws.
            int newIndex = index;
            if (index > 14)
            {
                newIndex = index % 15;
            }
            string[] tmpColor = new string[]{
                    "#1d69cf"
                    , "#f49603"
                    , "#0a8800"
                    , "#d11919"
                    , "#7300ba"
                    , "#009897"
                    , "#3f5501"
                    , "#f03800"
                    , "#ff0000"
                    
                    , "#262626"
                    , "#081a3e"
                    , "#2d1c8e"
                    , "#6a1342"
                    , "#b35e20"
                    , "#0f3a62"
            };
            return tmpColor[newIndex];
        }
        //方法内部颜色获取函数
        private string getColor(int index)
        {
            // Reads the live palette, so a color picked on the board applies to everything drawn
            // afterwards; indexes wrap mod 15 above 14.
            int chrColorIndex = index;
            if (index > 14)
            {
                chrColorIndex = index % 15;
            }
            return colorData[chrColorIndex];
        }
        private string stringToArgbString(String colorStr)
        {
            // Turns "#RRGGBB" into fully opaque "#FFRRGGBB"; input needs at least 7 characters and
            // anything past the seventh is dropped.
            return "#FF" + colorStr.Substring(1, 6);
        }
        private Color argbToColor(String myColor)
        {
            // Reads four two-digit hex pairs as A, R, G, B: "#FF1d69cf" gives (255, 29, 105, 207).
            return Color.FromArgb(Convert.ToByte(myColor.Substring(1, 2), 16), Convert.ToByte(myColor.Substring(3, 2), 16), Convert.ToByte(myColor.Substring(5, 2), 16), Convert.ToByte(myColor.Substring(7, 2), 16));
        }

        //内存折线图==========================================================

        //鼠标放到节点上
        private void memoryPointOver(object sender, MouseEventArgs e)
        {
            Ellipse ellipse = (Ellipse)sender;
            // Doubling to 10x10 while moving up and left by 2.5 keeps the center on the data
            // point; memoryPointOut undoes both steps, so the two handlers must stay paired.
            ellipse.Width = 10;
            ellipse.Height = 10;
            double oTop = double.Parse(ellipse.GetValue(Canvas.TopProperty).ToString());
            ellipse.SetValue(Canvas.TopProperty, oTop - 2.5);
            double oLeft = double.Parse(ellipse.GetValue(Canvas.LeftProperty).ToString());
            ellipse.SetValue(Canvas.LeftProperty, oLeft - 2.5);
            ellipse.Cursor = System.Windows.Input.Cursors.Hand;
        }
        //鼠标离开节点
        private void memoryPointOut(object sender, MouseEventArgs e)
        {
            Ellipse ellipse = (Ellipse)sender;
            ellipse.Width = 5;
            ellipse.Height = 5;
            double oTop = double.Parse(ellipse.GetValue(Canvas.TopProperty).ToString());
            ellipse.SetValue(Canvas.TopProperty, oTop + 2.5);
            double oLeft = double.Parse(ellipse.GetValue(Canvas.LeftProperty).ToString());
            ellipse.SetValue(Canvas.LeftProperty, oLeft + 2.5);
        }
        //鼠标显示坐标轴

        private void axisLineMove(object sender, MouseEventArgs e)
        {
            // The pointer's y is taken relative to canvas_forRedLine and mapped as max -
            // max/210*y: with max 20480 and y 105 this shows "10240M". The box gets 12 px per
            // digit; before any setData max is 0 and "0M" is shown.
            Point oPoint = e.GetPosition(canvas_forRedLine);
            memory_axis_line.Y1 = oPoint.Y;
            memory_axis_line.Y2 = oPoint.Y;
            memory_axis_value_bk.SetValue(Canvas.TopProperty, (oPoint.Y - 10));
            memory_axis_value_bk.Width = Convert.ToInt32(max - max / 210 * oPoint.Y).ToString().Length * 12;
            memory_axis_value.SetValue(Canvas.TopProperty, (oPoint.Y - 9));
            memory_axis_value.Text = Convert.ToInt32(max - max / 210 * oPoint.Y) + "M";
        }
        private void axisLineDisplay(object sender, MouseEventArgs e)
        {
            // Collapsed, used by axisLineHidden, takes the three elements out of layout until the
            // pointer enters again.
            memory_axis_line.Visibility = Visibility.Visible;
            memory_axis_value.Visibility = Visibility.Visible;
            memory_axis_value_bk.Visibility = Visibility.Visible;
        }
        private void axisLineHidden(object sender, MouseEventArgs e)
        {
            memory_axis_line.Visibility = Visibility.Collapsed;
            memory_axis_value.Visibility = Visibility.Collapsed;
            memory_axis_value_bk.Visibility = Visibility.Collapsed;
        }
        //方法封装

        private TextBlock getTextBlock(string xName, string textStr, double top, double left, string color, int fontSize, int opacity, int zIndex, bool isBold)
        {
            // Common text setup; color must be "#RRGGBB" and opacity is a whole number, so 0 hides
            // and 1 shows. The block is not added anywhere; callers add it and record its name in
            // one of the lists.
            TextBlock textBlock = new TextBlock();
            textBlock.SetValue(Canvas.NameProperty, xName);
            textBlock.Text = textStr;
            textBlock.SetValue(Canvas.TopProperty, top);
            textBlock.SetValue(Canvas.LeftProperty, left);
            textBlock.Foreground = new SolidColorBrush(argbToColor(stringToArgbString(color)));
            textBlock.FontSize = fontSize;
            textBlock.Opacity = opacity;
            textBlock.SetValue(Canvas.ZIndexProperty, zIndex);
            if (isBold)
            {
                textBlock.SetValue(TextBlock.FontWeightProperty, FontWeights.SemiBold);
            }
            return textBlock;
        }
        /// <param name="xName">控件名称</param>
        /// <param name="textStr">控件显示内容</param>
        /// <param name="top">top值</param>
        /// <param name="left">left值</param>
        /// <param name="color">控件内容文本颜色值，格式为"#RRGGBB"</param>
        /// <param name="width">宽度</param>
        /// <param name="fontSize">控件内容字号</param>
        /// <param name="opacity">控件透明度</param>
        /// <param name="zIndex">控件的Z-INDEX</param>
        /// <param name="align">文本对齐方式</param>
        /// <param name="isBold">字体样式是否加粗</param>
        private void addTextBlock(string xName, string textStr, double top, double left, string color, double width, int fontSize, int opacity, int zIndex, TextAlignment align, bool isBold)
        {
            // Recorded in nameLabelList_root, so clearChart removes it.
            TextBlock textBlock = getTextBlock(xName, textStr, top, left, color, fontSize, opacity, zIndex, isBold);
            textBlock.Width = width;
            textBlock.TextAlignment = align;
            LayoutRoot.Children.Add(textBlock);
            nameLabelList_root.Add(xName);
        }
        private void bandAnimation(string target, double form, double to, string property, double begin, double duration)
        {
            // The target is found by name when the storyboard begins, so the element must already
            // be in LayoutRoot under that name; the property is wrapped in parentheses to form an
            // owner-qualified path such as "(Line.Y2)".
            DoubleAnimation doubleAnimation = new DoubleAnimation();
            doubleAnimation.SetValue(Storyboard.TargetNameProperty, target);
            doubleAnimation.From = form;
            doubleAnimation.To = to;
            doubleAnimation.SetValue(Storyboard.TargetPropertyProperty, new PropertyPath("(" + property + ")"));
            doubleAnimation.BeginTime = TimeSpan.FromSeconds(begin);
            doubleAnimation.Duration = new Duration(TimeSpan.FromSeconds(duration));
            LayoutAnimation.Children.Add(doubleAnimation);
            aniLabelList.Add(doubleAnimation);
        }
        /// <param name="xName">圆的名称</param>
        /// <param name="toolTip">鼠标停放在上面时显示的数值</param>
        /// <param name="top">top值</param>
        /// <param name="left">left值</param>
        /// <param name="width">宽度</param>
        /// <param name="height">高度</param>
        /// <param name="strokeThick">边的粗细</param>
        /// <param name="color">边的颜色值，格式为"#RRGGBB"</param>
        /// <param name="opacity">控件透明度</param>
        /// <param name="zIndex">控件的Z-INDEX</param>

        private Ellipse addEllipse(string xName, string toolTip, double top, double left, double width, double height, int strokeThick, string color, int opacity, int zIndex)
        {

            // White-filled outlined circle with a value tooltip ending in "M"; recorded in
            // nameLabelList_root, so the next setData's clearChart removes it.
            Ellipse ellipse = new Ellipse();
            ToolTipService.SetToolTip(ellipse, toolTip + "M");
            ellipse.SetValue(Canvas.NameProperty, xName);
            ellipse.SetValue(Canvas.TopProperty, top);
            ellipse.SetValue(Canvas.LeftProperty, left);
            ellipse.Width = width;
            ellipse.Height = height;
            ellipse.StrokeThickness = strokeThick;
            ellipse.Stroke = new SolidColorBrush(argbToColor(stringToArgbString(color)));
            ellipse.Fill = new SolidColorBrush(Colors.White);
            ellipse.Opacity = opacity;
            ellipse.SetValue(Canvas.ZIndexProperty, zIndex);
            LayoutRoot.Children.Add(ellipse);
            nameLabelList_root.Add(xName);
            return ellipse;
        }
        private void addLine(string xName, double X1, double Y1, double X2, double Y2, string stroke, int thickness, int opacity, List<string> shapeName)
        {
            // The caller's list decides which clear method removes the line; draw always passes
            // nameLabelList_color.
            Line myLine = new Line();
            myLine.SetValue(Canvas.NameProperty, xName);
            //这里给线条四个边都加1/2个像素的偏移量，保证整个线条能够适应控件而不发生间断掉1/2像素的状态
            myLine.X1 = X1 + 0.5;
            myLine.Y1 = Y1 + 0.5;
            myLine.X2 = X2 + 0.5;
            myLine.Y2 = Y2 + 0.5;
            myLine.Stroke = new SolidColorBrush(argbToColor(stringToArgbString(stroke)));
            myLine.StrokeThickness = thickness;
            myLine.Opacity = opacity;
            LayoutRoot.Children.Add(myLine);
            shapeName.Add(xName);
        }

        /// <summary>
        /// 添加咱多个点之间的连接线
        /// </summary>
        /// <param name="xName">控件名称</param>
        /// <param name="beginX">绘制开始X坐标</param>
        /// <param name="beginY">绘制开始Y坐标</param>
        /// <param name="color">折线颜色</param>
        /// <param name="point">保存有几个坐标点</param>
        private void addPath(string xName, double beginX, double beginY, string color, PointCollection point)
        {
            // One straight segment runs to each point in the order given, starting from the begin
            // point; the path has a 2 px stroke, no fill, and is recorded for clearChart.
            Path myPath = new Path();
            myPath.SetValue(Canvas.NameProperty, xName);
            myPath.Stroke = new SolidColorBrush(argbToColor(stringToArgbString(color)));
            myPath.StrokeThickness = 2;
            LineSegment mySegment = new LineSegment();
            PathGeometry myPathGeometry = new PathGeometry();
            PathFigure myPathFigure = new PathFigure();
            myPathFigure.StartPoint = new Point(beginX, beginY);
            for (int i = 0; i < point.Count; i++)
            {
                mySegment = new LineSegment();
                mySegment.Point = point[i];
                myPathFigure.Segments.Add(mySegment);
            }
            myPathGeometry.Figures.Add(myPathFigure);
            myPath.Data = myPathGeometry;
            nameLabelList_root.Add(xName);
            LayoutRoot.Children.Add(myPath);

        }

        private void addPanelText(string xName, string textStr, string toolTip, double top, double left, string color, int fontSize, int opacity, int zIndex, bool isBold, double width, TextAlignment align)
        {
            // Like addWidthText, but always sets the tooltip and always records the name in
            // nameLabelList_color.
            TextBlock textBlock = getTextBlock(xName, textStr, top, left, color, fontSize, opacity, zIndex, isBold);
            ToolTipService.SetToolTip(textBlock, toolTip);
            textBlock.Width = width;
            textBlock.MaxWidth = width;
            textBlock.TextAlignment = align;
            textBlock.TextWrapping = TextWrapping.Wrap;
            LayoutRoot.Children.Add(textBlock);
            nameLabelList_color.Add(xName);
        }

        private void addWidthText(string xName, string textStr, string toolTip, double top, double left, string color, int fontSize, int opacity, int zIndex, bool isBold, double width, TextAlignment align, List<string> shapeName)
        {
            TextBlock textBlock = getTextBlock(xName, textStr, top, left, color, fontSize, opacity, zIndex, isBold);
            // An empty tooltip string sets no tooltip; the text wraps within the given width.
            if (toolTip != "")
            {
                ToolTipService.SetToolTip(textBlock, toolTip);
            }
            textBlock.Width = width;
            textBlock.MaxWidth = width;
            textBlock.TextAlignment = align;
            textBlock.TextWrapping = TextWrapping.Wrap;
            LayoutRoot.Children.Add(textBlock);
            shapeName.Add(xName);
        }
        private Rectangle getRectangle(string xName, double top, double left, double width, double height)
        {
            // Sets only name, position and size; callers add fill and place the rectangle.
            Rectangle rectangle = new Rectangle();
            rectangle.SetValue(Canvas.NameProperty, xName);
            rectangle.SetValue(Canvas.TopProperty, top);
            rectangle.SetValue(Canvas.LeftProperty, left);
            rectangle.Width = width;
            rectangle.Height = height;
            return rectangle;
        }
        /// <param name="xName">矩形框名称</param>
        /// <param name="top">top值</param>
        /// <param name="left">left值</param>
        /// <param name="width">宽度</param>
        /// <param name="height">高度</param>
        /// <param name="radiusX">横向圆角度</param>
        /// <param name="radiusY">纵向圆角度</param>
        /// <param name="opacity">透明度</param>
        /// <param name="color">填充颜色，格式为"#RRGGBB"</param>
        private Rectangle addPanelRectangle(string xName, double top, double left, double width, double height, double radiusX, double radiusY, double opacity, string color)
        {
            // Added straight to LayoutRoot; draw passes opacity 0, so the swatch stays hidden
            // until its fade-in runs.
            Rectangle rectangle = getRectangle(xName, top, left, width, height);
            rectangle.Fill = new SolidColorBrush(argbToColor(stringToArgbString(color)));
            rectangle.RadiusX = radiusX;
            rectangle.RadiusY = radiusY;
            rectangle.Opacity = opacity;
            LayoutRoot.Children.Add(rectangle);
            nameLabelList_color.Add(xName);
            return rectangle;
        }
        private Canvas getCanvasBoard(string xName, int index,double top, double left, double width, double height, string color)
        {
            // A 73x73 board at ZIndex 1000, above the chart's circles at 10, holding 16 swatches
            // of 12 px in a 4x4 grid at 5, 22, 39 and 56 px with 5 px margins.
            Canvas canvas = new Canvas();
            canvas.SetValue(Canvas.NameProperty, xName);
            canvas.SetValue(Canvas.TopProperty, top);
            canvas.SetValue(Canvas.LeftProperty, left);
            canvas.SetValue(Canvas.ZIndexProperty, 1000);
            canvas.Background = new SolidColorBrush(argbToColor(stringToArgbString(color)));
            canvas.Width = width;
            canvas.Height = height;
            for (int i = 0; i < 16; i++)
            {
                int rowNum = i / 4;
                int colorIndex = i % 4;
                // Swatch i shows getStaticColor(i), so swatch 15 wraps to the first color; its
                // name carries both the legend index and swatch number for colorBoardClick to
                // parse.
                Rectangle tmp = addPanelRectangle("small_" + xName+index+'_'+i, (5 + 17 * rowNum), (5 + 17 * colorIndex), 12, 12, 3, 3, 1, getStaticColor(i), canvas);
                tmp.MouseLeftButtonUp += new MouseButtonEventHandler(colorBoardClick);
                tmp.MouseEnter += new MouseEventHandler(colorPanelOver);
                tmp.MouseLeave += new MouseEventHandler(colorPanelOut);
            }
            // Both the board and its swatches are recorded, so clearColor also takes the board
            // away.
            nameLabelList_color.Add(xName);
            LayoutRoot.Children.Add(canvas);
            return canvas;
        }

        private Rectangle addPanelRectangle(string xName, double top, double left, double width, double height, double radiusX, double radiusY, double opacity, string color, Canvas canvas)
        {
            // Same as the other overload, except the rectangle goes into the given canvas instead
            // of LayoutRoot.
            Rectangle rectangle = getRectangle(xName, top, left, width, height);
            rectangle.Fill = new SolidColorBrush(argbToColor(stringToArgbString(color)));
            rectangle.RadiusX = radiusX;
            rectangle.RadiusY = radiusY;
            rectangle.Opacity = opacity;
            canvas.Children.Add(rectangle);
            nameLabelList_color.Add(xName);
            return rectangle;
        }
        /**
         * 限制标题长度
         */
        private string getLimitTitle(string oldTitle, int len)
        {
            string newTitle = "";
            // Names in any language but "ja" are cut as English ones.
            if (currentLanguage != "ja")
            {
                // Titles up to len characters pass whole; longer ones keep len characters plus
                // "...", e.g. "Process memory" with 12 gives "Process memo...".
                if (oldTitle.Length <= len)
                {
                    newTitle = oldTitle;
                }
                else
                {
                    newTitle = oldTitle.Substring(0, len) + "...";
                }
            }
            if (currentLanguage == "ja")
            {
                //日文长度比较长，故需要控制字符数量
                if (oldTitle.Length <= len / 2)
                {
                    newTitle = oldTitle;
                }
                else
                {
                    // With len 10 a "ja" label longer than 5 characters keeps its first 5 plus
                    // "..."; an odd len rounds down.
                    newTitle = oldTitle.Substring(0, len / 2) + "...";
                }
            }

            return newTitle;
        }

        private void addRotateTextBlock(string xName, string textStr, string toolTip, double top, double left, string color, int fontSize, int opacity, int angel, int zIndex, bool isBold)
        {
            // The rotation turns about the block's top-left corner, so the text runs downward from
            // (left, top); the full text is the tooltip and the name goes to nameLabelList_root.
            TextBlock textBlock = getTextBlock(xName, textStr, top, left, color, fontSize, opacity, zIndex, isBold);
            ToolTipService.SetToolTip(textBlock, toolTip);
            //按顺时针旋转文本标签
            RotateTransform rotate = new RotateTransform();
            rotate.Angle = angel;
            textBlock.SetValue(RenderTransformProperty, rotate);
            LayoutRoot.Children.Add(textBlock);
            nameLabelList_root.Add(xName);
        }

    }
}
