/*
 * Draws an animated bar chart on the LayoutRoot canvas and is driven from the hosting web page's
 * script through the members registered as scriptable. Script sets the titles, labels, unit, page
 * count and a comma-separated data string, then calls draw. draw clears the previous chart and
 * builds the axes, ticks, labels, paging buttons and one gradient bar per value. It queues a
 * DoubleAnimation for each moving part into the LayoutAnimation storyboard and starts it. Every
 * element and animation created is recorded in two lists, so clearChart can remove exactly those
 * before the next draw. Clicking a paging button or a bar raises a scriptable event that passes
 * the new page number or the bar's index back to script.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Browser;
using System.Globalization;

namespace EvvaRen
{
    public partial class Page : UserControl
    {
        /// <summary>
        /// A comma-separated list; draw shows each piece on its own line, 12 px below the previous
        /// one, starting at top 15, left 30.
        /// </summary>
        private string otherTitle = "";
        private string labelList = "";
		private string currentLanguage = "en";
        //图表单位
        private string unit = "";
        /// <summary>
        /// Comma-separated numbers, parsed with the invariant culture. An empty string is replaced
        /// by five zeros when drawing.
        /// </summary>
        private string data = "";
        //左下角原始坐标
        private double originX = 40;
        /// <summary>
        /// Together with originX this puts the axis corner at canvas point (40,140). The x axis
        /// runs 200 px to the right of it and the y axis 100 px up.
        /// </summary>
        private double originY = 140;
        //当前页
        private int currentPage = 1;
        //总页数
        private int totalPage = 1;
        //最大Y
        private double max = 0;
        //root中所有名字list
        private List<String> nameLabelList_root = new List<String>();
        //所有动画list
        private List<DoubleAnimation> aniLabelList = new List<DoubleAnimation>();
        

        /// <summary>
        /// The storyboard of the page's resources, under its key (WPF makes no field of a resource's name).
        /// </summary>
        private Storyboard LayoutAnimation
        {
            // The same storyboard is reused by every draw, which is why clearChart has to empty it
            // before new animations are added.
            get { return (Storyboard)Resources["LayoutAnimation"]; }
        }

		/// <summary>
        /// 页的控制类
        /// 生成页中的上边标题、左边标题、所有图的控制等
        /// </summary>
        public Page()
        {
            InitializeComponent();
            // Exposes every ScriptableMember of this instance to the page's script under the key
            // MELLATRASrc.
            HtmlPage.RegisterScriptableObject("MELLATRASrc", this);
        }

		/// <summary>
        /// 设置页面语言
        /// </summary>
        /// <param name="language">语言</param>
        [ScriptableMember]
        public void setLanguage(String language)
        {
            // Only "en" and "ja" change behaviour: they select the button tooltips and the label
            // truncation length. Any other value gets no tooltips and English truncation.
            currentLanguage = language;
        }

        /// <summary>
        /// 设置上标题
        /// </summary>
        /// <param name="topTitle">上标题</param> 
        [ScriptableMember]
        public void setTopTitle(String topTitle)
        {
            this.topTitle.Text = topTitle;
        }

        /// <summary>
        /// 获得上标题
        /// </summary>
        /// <returns>上端的标题</returns> 
        [ScriptableMember]
        public String getTopTitle()
        {
            return topTitle.Text;
        }

        /// <summary>
        /// 设置左标题
        /// </summary>
        /// <param name="leftTitle">左标题</param> 
        [ScriptableMember]
        public void setLeftTitle(String leftTitle)
        {
            this.leftTitle.Text = leftTitle;
        }

        /// <summary>
        /// 获得左标题
        /// </summary>
        /// <returns>左端的标题</returns> 
        [ScriptableMember]
        public String getLeftTitle()
        {
            return leftTitle.Text;
        }

        /// <summary>
        /// 设置其它标题
        /// </summary>
        /// <param name="otherTitle">其它标题</param> 
        [ScriptableMember]
        public void setOtherTitle(String otherTitle)
        {
            this.otherTitle = otherTitle;
        }

        /// <summary>
        /// 设置图的底部标题,以","分隔
        /// </summary>
        /// <param name="label">底部标题</param> 
        [ScriptableMember]
        public void setLabelList(String label)
        {
            labelList = label;
        }

        /// <summary>
        /// 获得图的底部标题,以","分隔
        /// </summary>
        /// <returns>底部的标题，以“，”分开</returns> 
        [ScriptableMember]
        public String getLabelList()
        {
            return labelList;
        }

        /// <summary>
        /// 设置图单位
        /// </summary>
        /// <param name="unit">单位</param> 
        [ScriptableMember]
        public void setUnit(String unit)
        {
            this.unit = unit;
        }

        /// <summary>
        /// 设置总页数
        /// 为非负整数
        /// </summary>
        /// <param name="total">总页数</param> 
        [ScriptableMember]
        public void setTotalPage(int total)
        {
            // Only stored here; it decides which paging buttons show on the next draw.
            totalPage = total;
        }
		
		/// <summary>
        /// 设置数据
        /// </summary>
        /// <param name="data">各值</param> 
        [ScriptableMember]
        public void setData(String data)
        {
            this.data = data;
        }

		/// <summary>
        /// 生成图
        /// 生成XY轴、小轴、各值条形、页的翻页按钮等
        /// </summary>
        [ScriptableMember]
        public void draw()
        {
            // Removing the previous chart first lets the fixed element names below be used again,
            // because clearChart finds and removes elements by those names.
            clearChart();

            //topTitle content
            String[] otherTitles = otherTitle.Split(',');
            // Split happens even when labelList is empty, but labels is only used when labelList
            // is non-empty.
            String[] labels = labelList.Split(',');
            for (int i = 0; i < otherTitles.Length; i++)
            {
                addWidthText("otherTitle_" + i, otherTitles[i], 15 + 12 * i, 30, "#000000", 9, 1, 10, false, 100, TextAlignment.Left);
            }

            //x&y axis
            addLine("bar_x_axis", originX - 5, originY, originX - 5, originY, "#000000", 1, 1);
            // Both axes start as zero-length lines at their starting point; the X2 and Y2
            // animations below stretch them to full length.
            addLine("bar_y_axis", originX, originY + 5, originX, originY + 5, "#000000", 1, 1);

            // These four start as points at the far end of each axis. Between 0.5 s and 0.7 s they
            // grow 5 px each way to form arrowheads at the right end of the x axis and the top of
            // the y axis.
            addLine("bar_xRight_top", originX + 200, originY, originX + 200, originY, "#000000", 1, 1);
            addLine("bar_xRight_bottom", originX + 200, originY, originX + 200, originY, "#000000", 1, 1);

            addLine("bar_yTop_left", originX, originY - 100, originX, originY - 100, "#000000", 1, 1);
            addLine("bar_yTop_right", originX, originY - 100, originX, originY - 100, "#000000", 1, 1);

            // The x axis grows from 5 px left of the origin to 200 px right of it, and the y axis
            // from 5 px below the origin to 100 px above it, both over the first 0.5 s.
            bandAnimation("bar_x_axis", originX - 5, originX + 200, "Line.X2", 0, 0.5);
            bandAnimation("bar_y_axis", originY + 5, originY - 100, "Line.Y2", 0, 0.5);

            bandAnimation("bar_xRight_top", originX + 200, originX + 200 - 5, "Line.X2", 0.5, 0.2);
            bandAnimation("bar_xRight_top", originY, originY - 5, "Line.Y2", 0.5, 0.2);
            bandAnimation("bar_xRight_bottom", originX + 200, originX + 200 - 5, "Line.X2", 0.5, 0.2);
            bandAnimation("bar_xRight_bottom", originY, originY + 5, "Line.Y2", 0.5, 0.2);

            bandAnimation("bar_yTop_left", originX, originX - 5, "Line.X2", 0.5, 0.2);
            bandAnimation("bar_yTop_left", originY - 100, originY - 100 + 5, "Line.Y2", 0.5, 0.2);
            bandAnimation("bar_yTop_right", originX, originX + 5, "Line.X2", 0.5, 0.2);
            bandAnimation("bar_yTop_right", originY - 100, originY - 100 + 5, "Line.Y2", 0.5, 0.2);

            //y axis small line
            for (int i = 1; i < 4; i++)
            {
                // Ticks sit 28 px apart, at 28, 56 and 84 px above the origin. They are created at
                // opacity 0 and fade in from 0.5 s.
                addLine("y_smallAxis_" + i, originX, originY - 28 * i, originX - 5, originY - 28 * i, "#000000", 1, 0);
                bandAnimation("y_smallAxis_" + i, 0, 1, "Line.Opacity", 0.5, 0.5);
            }

            //x axis small line
            for (int i = 1; i < 6; i++)
            {
                // Five ticks mark 36 px columns, at originX + 36 to originX + 180, with each tick
                // hanging 5 px below the axis.
                addLine("x_smallAxis_" + i, originX + 36 * i, originY, originX + 36 * i, originY + 5, "#000000", 1, 0);
                bandAnimation("x_smallAxis_" + i, 0, 1, "Line.Opacity", 0.5, 0.5);
            }

            //bottom labels
            if (labelList.Length != 0)
            {
                for (int i = 1; i < labels.Length + 1; i++)
                {
                    // Label i is shifted 8 px right of tick i and rotated 90 degrees so it reads
                    // downward. Its text is cut to 6 characters (3 for "ja") plus "...", and the
                    // full text goes in the tooltip. For example, "Temperature" shows as
                    // "Temper...".
                    addRotateTextBlock("bottomLabel_" + i, getLimitTitle(labels[i - 1], 6), labels[i - 1], 145, originX + 8 + 36 * i, "#000000", 10, 0, 90, 10, false);
                    bandAnimation("bottomLabel_" + i, 0, 1, "TextBlock.Opacity", 0.5, 0.5);
                }
            }

            //page button
            Image prePage_image = addImage("prePage", "previous_out.png", 150, 235, 15, 16, 20);
            // Both buttons sit at top 150, at lefts 235 and 260, and get their hover images
            // swapped by the handlers wired below.
            Image nextPage_image = addImage("nextPage", "next_out.png", 150, 260, 15, 16, 20);

            prePage_image.MouseEnter += new MouseEventHandler(preOver);
            prePage_image.MouseLeave += new MouseEventHandler(preOut);
            nextPage_image.MouseEnter += new MouseEventHandler(nextOver);
            nextPage_image.MouseLeave += new MouseEventHandler(nextOut);

            // The buttons are new each draw, so these handlers attach only to the current pair.
            prePage_image.MouseLeftButtonUp += new MouseButtonEventHandler(prePageClick);
            nextPage_image.MouseLeftButtonUp += new MouseButtonEventHandler(nextPageClick);


            // The three checks combine. For page 1 of 3 only "next" shows; for page 3 of 3 only
            // "previous" shows; with a single page both are hidden.
            if (currentPage == 1)
            {
                prePage_image.Visibility = Visibility.Collapsed;
            }
            if (totalPage == 1)
            {
                prePage_image.Visibility = Visibility.Collapsed;
                nextPage_image.Visibility = Visibility.Collapsed;
            }
            if (currentPage == totalPage)
            {
                nextPage_image.Visibility = Visibility.Collapsed;
            }
			// Tooltips are set only for these two languages; any other language leaves the buttons
			// without one.
			if(currentLanguage == "en")
			{
				ToolTipService.SetToolTip(prePage_image, "Previous page");
				ToolTipService.SetToolTip(nextPage_image, "Next page");
			}
			if(currentLanguage == "ja")
			{
				ToolTipService.SetToolTip(prePage_image, "前のページ");
				ToolTipService.SetToolTip(nextPage_image, "次のページ");
			}

            //bar
            if (data == "")
            {
                // Five zeros draw five empty bars, and the y scale falls back to 3 because
                // getRealMax raises the maximum to at least 3.
                data = "0,0,0,0,0";
            }
            String[] values = data.Split(',');

            List<double> valueList = new List<double>();
            //转换为Double
            for (int i = 0; i < values.Length; i++)
            {
                // Double.Parse uses the invariant culture and throws on any entry that is not a
                // number, including the empty entry left by a trailing comma.
                valueList.Add(Double.Parse(values[i], CultureInfo.InvariantCulture));
            }

            //取得最大Y
            max = 0;
            // max starts at 0, so negative values never raise it.
            for (int i = 0; i < valueList.Count; i++)
            {
                if (max < valueList[i]) max = valueList[i];
            }
            // The peak is rounded up to a fixed scale step. With a peak of 7 the scale becomes 12,
            // ySize is 85/12 ≈ 7.08 px per unit, and y_dataSize is 4, so the axis reads 0, 4, 8
            // and 12.
            max = getRealMax(max);

            //每一个Y单位的px
            double ySize = max == 0 ? 1 : 85 / max;
            //每一个y坐标代表数值
            double y_dataSize = Math.Round(max / 3,2);

            //y axis value
            addWidthText("y_axis_value_max", max.ToString(), originY - 90, 13, "#000000", 10, 0, 10, false, 20, TextAlignment.Right);
            bandAnimation("y_axis_value_max", 0, 1, "TextBlock.Opacity", 0.5, 0.5);
            addWidthText("y_axis_value_min", "0", originY - 5, 13, "#000000", 10, 0, 10, false, 20, TextAlignment.Right);
            bandAnimation("y_axis_value_min", 0, 1, "TextBlock.Opacity", 0.5, 0.5);
            // Value labels are right-aligned in a 20 px box at left 13. They sit near the 28 px
            // and 56 px ticks, and the max label sits near the top tick.
            addWidthText("y_axis_value_1", (y_dataSize * 1).ToString(), originY - 35, 13, "#000000", 10, 0, 10, false, 20, TextAlignment.Right);
            bandAnimation("y_axis_value_1", 0, 1, "TextBlock.Opacity", 0.5, 0.5);
            addWidthText("y_axis_value_2", (y_dataSize * 2).ToString(), originY - 63, 13, "#000000", 10, 0, 10, false, 20, TextAlignment.Right);
            bandAnimation("y_axis_value_2", 0, 1, "TextBlock.Opacity", 0.5, 0.5);

            if (data != "")
            {
                for (int i = 0; i < valueList.Count; i++)
                {

                    // Bar i is 25 px wide, starts at originX + 22 + 36*i with zero height on the x
                    // axis, and its tooltip is the raw data text followed by the unit.
                    Rectangle valueRec = addSimpleRectangleWithGradient("bar_dataRec_" + i, values[i] + unit, originY, originX + 22 + 36 * i, 25, 0, "topToBottom", "#7dcffe", "#1d69cf", 10,1);
                    // Height and top animate together by the same amount, so the bar grows upward
                    // while its bottom stays on the axis. For example, the value 7 on a 12 scale
                    // rises about 49.6 px between 0.5 s and 1.0 s.
                    bandAnimation("bar_dataRec_" + i, 0, valueList[i] * ySize, "Rectangle.Height", 0.5, 0.5);
                    bandAnimation("bar_dataRec_" + i, originY, originY - valueList[i] * ySize, "Canvas.Top", 0.5, 0.5);
                    // The handler reads the bar's index back from the "bar_dataRec_" name.
                    valueRec.MouseLeftButtonUp += new MouseButtonEventHandler(barClick);
                }
            }

            //start bar animation
            LayoutAnimation.Begin();
        }

        /// <summary>
        /// 清空页中的所有图
        /// </summary>
        [ScriptableMember]
        public void clearChart()
        {
            // The storyboard is stopped before its children change, so no animation is running
            // while they are removed.
            LayoutAnimation.Stop();
            //remove ani from storyboard
            int aniLabelCount = aniLabelList.Count;
            // Only animations recorded by bandAnimation are removed, so any other children of the
            // storyboard stay.
            for (int i = 0; i < aniLabelCount; i++)
            {
                LayoutAnimation.Children.Remove(aniLabelList[i]);
            }
            //remove item from root
            int rootCount = nameLabelList_root.Count;
            for (int i = 0; i < rootCount; i++)
            {
                // Each recorded name is looked up in LayoutRoot and that element removed, so
                // elements created by draw disappear while XAML-defined ones such as the titles
                // stay.
                LayoutRoot.Children.Remove((FrameworkElement)LayoutRoot.FindName(nameLabelList_root[i]));
            }
            // Emptying both lists after removal keeps them matched to what is on screen, so a
            // second clearChart removes nothing twice.
            aniLabelList.Clear();
            nameLabelList_root.Clear();
        }

        
        #region 

        /// <summary>
        /// The hover handlers swap between the _over and _out images and show a hand cursor while
        /// the pointer is over a paging button.
        /// </summary>
        private void preOver(object sender, MouseEventArgs e)
        {
            Image item = (Image)sender;
            item.Cursor = Cursors.Hand;
            item.Source = new BitmapImage(new Uri("Image/previous_over.png", UriKind.Relative));
        }

        private void preOut(object sender, MouseEventArgs e)
        {
            Image item = (Image)sender;
            item.Source = new BitmapImage(new Uri("Image/previous_out.png", UriKind.Relative));
        }

        private void nextOver(object sender, MouseEventArgs e)
        {
            Image item = (Image)sender;
            item.Cursor = Cursors.Hand;
            item.Source = new BitmapImage(new Uri("Image/next_over.png", UriKind.Relative));
        }

        private void nextOut(object sender, MouseEventArgs e)
        {
            Image item = (Image)sender;
            item.Source = new BitmapImage(new Uri("Image/next_out.png", UriKind.Relative));
        }

        private void prePageClick(object sender, MouseButtonEventArgs e)
        {
            // The page number is raised to 1 if it has fallen below 1, then moved back one page.
            // The new number is sent to script before the chart is cleared and redrawn.
            if (currentPage < 1) currentPage = 1;
            currentPage--;
            cs_pageEvent(currentPage);
            clearChart();
            draw();
        }

        private void nextPageClick(object sender, MouseButtonEventArgs e)
        {
            // The page number is lowered to totalPage if it has gone above it, then moved forward
            // one page. Script is told the new number before the redraw.
            if (currentPage > totalPage) currentPage = totalPage;
            currentPage++;
            cs_pageEvent(currentPage);
            clearChart();
            draw();
        }

        private void barClick(object sender, MouseButtonEventArgs e)
        {
            Rectangle item = sender as Rectangle;
            String itemName = item.Name;
            // "bar_dataRec_" is 12 characters long, so for "bar_dataRec_3" the substring is "3"
            // and index 3 is sent to script, matching the value's position in data.
            int index = int.Parse(itemName.Substring(12, itemName.Length - 12));
            cs_clickEvent(index);
        }
        #endregion

        #region 通道
        /// <summary>
        /// 翻页的JS委托
        /// </summary>
        [ScriptableMember]
        public event EventHandler cs_pageEvent_callHandler;
        /// <summary>
        /// 翻页的JS委托调用方法
        /// </summary>
        void cs_pageEvent(int currentPage)
        {
            // The page number is passed as the event's sender; nothing is raised when no script
            // handler is attached.
            if (cs_pageEvent_callHandler != null)
            {
                cs_pageEvent_callHandler(currentPage, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 实际值点击的JS委托
        /// </summary>
        [ScriptableMember]
        public event EventHandler cs_clickEvent_callHandler;
        /// <summary>
        /// 实际值点击的JS委托调用方法
        /// </summary>
        void cs_clickEvent(int index)
        {
            if (cs_clickEvent_callHandler != null)
            {
                // The bar's zero-based index is passed as the sender, in the same way as the page
                // event.
                cs_clickEvent_callHandler(index, EventArgs.Empty);
            }
        }
        #endregion

        #region 工具方法
        private String stringToArgbString(String colorStr)
        {
            // Turns "#RRGGBB" into fully opaque "#FFRRGGBB"; for example, "#7dcffe" becomes
            // "#FF7dcffe". The input needs at least seven characters.
            return "#FF" + colorStr.Substring(1, 6);
        }

        private Color argbToColor(String myColor)
        {
            // Reads four hex byte pairs in the order alpha, red, green, blue from a nine-character
            // "#AARRGGBB" string.
            Color currentColor = Color.FromArgb(
                                 Convert.ToByte(myColor.Substring(1, 2), 16),
                                 Convert.ToByte(myColor.Substring(3, 2), 16),
                                 Convert.ToByte(myColor.Substring(5, 2), 16),
                                 Convert.ToByte(myColor.Substring(7, 2), 16));
            return currentColor;
        }

        /// <summary>
        /// 生成TextBlock
        /// </summary>
        /// <param name="xName">x:name 改名</param>
        /// <param name="textStr">文字内容</param>
        /// <param name="top">y坐标(canvas.top)</param>
        /// <param name="left">x坐标(canvas.left)</param>
        /// <param name="color">文字颜色</param>
        /// <param name="fontSize">文字大小</param>
        /// <param name="opacity">透明度</param>
        /// <param name="isBold">isBold=true 时使用粗体</param>
        /// <returns>生成的TextBlock</returns>    
        private TextBlock getTextBlock(String xName, String textStr, double top, double left, String color, int fontSize, int opacity, int zIndex, Boolean isBold)
        {
            // The element is only built here, not added to the canvas; the add helpers that call
            // this do that and record the name.
            TextBlock textBlock = new TextBlock();
            textBlock.SetValue(FrameworkElement.NameProperty, xName);
            textBlock.Text = textStr;
            textBlock.SetValue(Canvas.TopProperty, top);
            textBlock.SetValue(Canvas.LeftProperty, left);
            textBlock.Foreground = new SolidColorBrush(argbToColor(stringToArgbString(color)));
            textBlock.FontSize = fontSize;
            // opacity is an int, so callers pass 0 for elements that fade in through an animation
            // or 1 for elements shown at once.
            textBlock.Opacity = opacity;
            textBlock.SetValue(Canvas.ZIndexProperty, zIndex);
            if (isBold)
            {
                textBlock.SetValue(TextBlock.FontWeightProperty, System.Windows.FontWeights.SemiBold);
            }
            return textBlock;
        }

        private Rectangle getRectangle(String xName, double top, double left, double width, double height)
        {
            // The rectangle is only built, not added or recorded; addSimpleRectangleWithGradient
            // does both.
            Rectangle rectangle = new Rectangle();
            rectangle.SetValue(FrameworkElement.NameProperty, xName);
            rectangle.SetValue(Canvas.TopProperty, top);
            rectangle.SetValue(Canvas.LeftProperty, left);
            rectangle.Width = width;
            rectangle.Height = height;
            return rectangle;
        }

        private void addWidthText(String xName, String textStr, double top, double left, String color, int fontSize, int opacity, int zIndex, Boolean isBold, double width, TextAlignment align)
        {
            TextBlock textBlock = getTextBlock(xName, textStr, top, left, color, fontSize, opacity, zIndex, isBold);
            // Fixing Width and MaxWidth with wrapping keeps long text inside the box, so Right
            // alignment lines up the y axis values.
            textBlock.Width = width;
            textBlock.MaxWidth = width;
            textBlock.TextAlignment = align;
            textBlock.TextWrapping = TextWrapping.Wrap;
            LayoutRoot.Children.Add(textBlock);
            // Recording the name lets clearChart find and remove this element; every add helper
            // does the same.
            nameLabelList_root.Add(xName);

        }
        private void addRotateTextBlock(String xName, String textStr, String toolTip, double top, double left, String color, int fontSize, int opacity, int angel, int zIndex, Boolean isBold)
        {
            TextBlock textBlock = getTextBlock(xName, textStr, top, left, color, fontSize, opacity, zIndex, isBold);
            // An empty tooltip string leaves the label without a tooltip; otherwise it is wrapped
            // at 35 characters.
            if (toolTip != "")
            {
                toolTip = insertBrsIntoTooltip(toolTip, 35);
                ToolTipService.SetToolTip(textBlock, toolTip);
            }
            // The rotation turns about the element's top-left corner, so a 90 degree angle makes
            // the text run downward from its Canvas position.
            RotateTransform rotateTransform1 = new RotateTransform();
            rotateTransform1.Angle = angel;
            textBlock.RenderTransform = rotateTransform1;

            LayoutRoot.Children.Add(textBlock);
            nameLabelList_root.Add(xName);

        }

        private void addLine(String xName, double X1, double Y1, double X2, double Y2, String stroke, int thickness, int opacity)
        {
            Line line = new Line();
            line.SetValue(FrameworkElement.NameProperty, xName);
            // Shifting by half a pixel puts a 1 px stroke on pixel centres, so it draws as one
            // crisp pixel instead of a blurred two.
            line.X1 = X1 + 0.50;
            line.Y1 = Y1 + 0.50;
            line.X2 = X2 + 0.50;
            line.Y2 = Y2 + 0.50;
            line.Stroke = new SolidColorBrush(argbToColor(stringToArgbString(stroke)));
            line.StrokeThickness = thickness;
            line.Opacity = opacity;
            LayoutRoot.Children.Add(line);
            nameLabelList_root.Add(xName);
        }

        private Rectangle addSimpleRectangleWithGradient(String xName, String toolTip, double top, double left, double width, double height, String type, String beginColor, String endColor, int zIndex, double opacity)
        {
            Rectangle rectangle = getRectangle(xName, top, left, width, height);
            ToolTipService.SetToolTip(rectangle, insertBrsIntoTooltip(toolTip, 35));
            LinearGradientBrush brush = new LinearGradientBrush();
            // "topToBottom" gives a vertical gradient; any other type value gives a left-to-right
            // one.
            if (type == "topToBottom")
            {
                brush.StartPoint = new Point(0, 0);
                brush.EndPoint = new Point(0, 1);
            }
            else
            {
                brush.StartPoint = new Point(0, 0);
                brush.EndPoint = new Point(1, 0);
            }
            // The begin colour is at offset 0 and the end colour at offset 1, so bars shade from
            // light blue at the top to dark blue at the bottom.
            GradientStopCollection stopCollection = new GradientStopCollection();
            GradientStop stop1 = new GradientStop();
            stop1.Color = argbToColor(stringToArgbString(beginColor));
            stop1.Offset = 0;
            GradientStop stop2 = new GradientStop();
            stop2.Color = argbToColor(stringToArgbString(endColor));
            stop2.Offset = 1;
            stopCollection.Add(stop1);
            stopCollection.Add(stop2);
            brush.GradientStops = stopCollection;
            rectangle.Fill = brush;
            rectangle.SetValue(Canvas.ZIndexProperty, zIndex);
            rectangle.Opacity = opacity;
            LayoutRoot.Children.Add(rectangle);
            nameLabelList_root.Add(xName);
            return rectangle;
        }

        /// <summary>
        /// 添加图片
        /// </summary>
        private Image addImage(String xName, String imageUrl, double top, double left, double height, double width, int zIndex)
        {
            Image image = new Image();
            image.SetValue(FrameworkElement.NameProperty, xName);
            // The file name is resolved relative to the application, under the Image folder.
            image.Source = new BitmapImage(new Uri("Image/" + imageUrl, UriKind.Relative));
            image.Height = height;
            image.Width = width;
            image.SetValue(Canvas.TopProperty, top);
            image.SetValue(Canvas.LeftProperty, left);
            image.SetValue(Canvas.ZIndexProperty, zIndex);
            LayoutRoot.Children.Add(image);
            nameLabelList_root.Add(xName);
            return image;
        }

        /// <summary>
        /// DoubleAnimation
        /// 针对动画的各属性
        /// </summary>
        /// <param name="target">动画目标控件的name</param>
        /// <param name="form">开始属性值</param>
        /// <param name="to">结束属性值</param>
        /// <param name="property">动画的属性值</param>
        /// <param name="begin">动画开始时间</param>
        /// <param name="duration">动画时间</param>
        private void bandAnimation(String target, double form, double to, String property, double begin, double duration)
        {
            // The animation finds its element by name when the storyboard begins, so the target
            // must already be in LayoutRoot under that name.
            DoubleAnimation ani = new DoubleAnimation();
            ani.SetValue(Storyboard.TargetNameProperty, target);
            ani.From = form;
            ani.To = to;
            // Wrapping the name in parentheses, as in "(Line.X2)" or "(Canvas.Top)", forms a
            // property path qualified by its owner type, which attached properties such as
            // Canvas.Top need.
            ani.SetValue(Storyboard.TargetPropertyProperty, new PropertyPath("(" + property + ")"));
            ani.BeginTime = TimeSpan.FromSeconds(begin);
            ani.Duration = new Duration(TimeSpan.FromSeconds(duration));
            // The animation is also recorded in aniLabelList so clearChart can remove it from the
            // shared storyboard later.
            LayoutAnimation.Children.Add(ani);
            aniLabelList.Add(ani);
        }
        //限制title长度
        private String getLimitTitle(String oldTitle, int len)
        {
            String newTitle = "";
			// English titles keep len characters and Japanese titles keep len/2, for example 3 of
			// 6. Any other language is cut as English.
			if(currentLanguage != "ja")
			{
				// English and every language other than "ja" keep len characters plus "...". A
				// title exactly len long is kept whole.
				if (oldTitle.Length > len)
				{
					newTitle = oldTitle.Substring(0, len) + "...";
				}
				else
				{
					newTitle = oldTitle;
				}
			}
			if(currentLanguage == "ja")
			{
				// Japanese keeps len/2 characters, so with len 6 a title over 3 characters keeps 3
				// and gains "...".
				if (oldTitle.Length > len/2)
				{
					newTitle = oldTitle.Substring(0, len/2) + "...";
				}
				else
				{
					newTitle = oldTitle;
				}
			}
            return newTitle;
        }

        //转化为合理的最大值
        private double getRealMax(double maxC)
        {

            // The value is rounded up to the next step in the ladder 3, 6, 12, 30, 60, 120, 300,
            // 600, 900, 1200. For example, 7 becomes 12 and 250 becomes 300. Anything from 3 down,
            // including 0 and negatives, becomes 3.
            if (maxC <= 3)
            {
                maxC = 3;
            }
            else if (maxC <= 6)
            {
                maxC = 6;
            }
            else if (maxC <= 12)
            {
                maxC = 12;
            }
            else if (maxC <= 30)
            {
                maxC = 30;
            }
            else if (maxC <= 60)
            {
                maxC = 60;
            }
            else if (maxC <= 120)
            {
                maxC = 120;
            }
            else if (maxC <= 300)
            {
                maxC = 300;
            }
            else if (maxC <= 600)
            {
                maxC = 600;
            }
            else if (maxC <= 900)
            {
                maxC = 900;
            }
            else if (maxC <= 1200)
            {
                maxC = 1200;
            }
            else
            {
                // Values above 1200 are kept as they are, so the top of the axis can then be an
                // uneven number.
                maxC = maxC;
            }
            return maxC;
        }

        //插入换行符
        private String insertBrsIntoTooltip(String tooltip, int length)
        {
            int tooltipLen = tooltip.Length;
            // Text up to length characters is returned unchanged.
            if (tooltipLen <= length)
            {
                return tooltip;
            }
            else
            {
                // Breaks are inserted from the end toward the start, so earlier positions are not
                // shifted. For an 80-character tooltip with length 35, "\n" goes in at 70 and then
                // at 35. The extra step of 2 skips the positions just passed.
                for (int i = tooltipLen; i > 2; i--)
                {
                    if (0 == i % length)
                    {
                        tooltip = tooltip.Insert(i, "\n");
                        i = i - 2;
                    }
                }
                return tooltip;
            }
        }
        #endregion
    }
}
