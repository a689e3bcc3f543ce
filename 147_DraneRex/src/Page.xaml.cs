/*
 * Draws a scrolling multi-series line chart in a Silverlight control whose methods the host page's
 * JavaScript calls through the scriptable object registered in the constructor. Script sets labels
 * and titles. Each setData call then appends one sample with one value per series, keeps the
 * latest 144, rescales the vertical axis to the largest value, removes the previous plot elements
 * and redraws them: axis labels, one path per series and a hover point at the newest value. A
 * legend of colored squares is built only when draw runs with no data. Clicking a square opens a
 * 4-by-4 palette that recolors that series. Every created element gets a Name and goes into one of
 * two lists, so clearChart removes only plot elements between updates, while clearColor also
 * removes the legend and palette, and clearAll empties both along with the data and fade-in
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

namespace DraneRex
{
    public partial class Page : UserControl
    {
        /// <summary>
        /// Canvas y of the chart's zero line; values are plotted upward from here, and axis label
        /// tops are offset from it.
        /// </summary>
        private const int originY = 168;
        /// <summary>
        /// Canvas x of the newest sample; each older sample steps 3 px further left of it.
        /// </summary>
        private const int originX = 542;
        /// <summary>
        /// Pixels that the largest value (max) spans above the zero line.
        /// </summary>
        private const double displayAreaHeight = 105;

        /// <summary>
        /// Comma-separated series names; its part count sets how many legend entries and
        /// colorUsedData entries draw makes.
        /// </summary>
        private string colorLabel = "";
        /// <summary>
        /// Comma-separated axis values from script; once two samples exist only the count of parts
        /// matters, and draw rewrites it with the labels it actually shows.
        /// </summary>
        private string leftLabel = "";
        private string currentLanguage = "";//en,ja,cn
        /// <summary>
        /// Window of samples serialized with values joined by ',' and rows by '|', e.g. rows [1,2]
        /// and [3,4] give "1,2|3,4".
        /// </summary>
        private string currentData = "";
        /// <summary>
        /// Comma-separated colors in series order, rebuilt by each draw.
        /// </summary>
        private string colorUsedData = "";
        /// <summary>
        /// Sample window, oldest first; each inner list holds one value per series, and the series
        /// count is read from the first row.
        /// </summary>
        private List<List<double>> dataList = new List<List<double>>();
        private double max = 0;
        /// <summary>
        /// Current color per series, indexed modulo 15; the palette overwrites entries here, unlike
        /// the fixed copy in getStaticColor.
        /// </summary>
        private string[] colorData = new string[15] 
        {
            "#1d69cf","#f49603","#0a8800","#d11919","#7300ba","#009897","#3f5501","#f03800", 
            "#ff0000","#262626","#081a3e","#2d1c8e","#6a1342","#b35e20","#0f3a62"
        };

        /// <summary>
        /// The storyboard of the page's resources, under its key (WPF makes no field of a resource's name).
        /// </summary>
        private Storyboard LayoutAnimation
        {
            get { return (Storyboard)LayoutRoot.Resources["LayoutAnimation"]; }
        }

        /// <summary>
        /// Draws since the palette was opened; colorPanelClick resets it, and draw closes the
        /// palette when it reaches 8 with data present.
        /// </summary>
        private int setTimeoutCount = 0;
        /// <summary>
        /// Names of plot elements (axis labels, paths, points), removed by clearChart before each
        /// redraw.
        /// </summary>
        private List<string> nameLabelList_root = new List<string>();
        /// <summary>
        /// Names of legend squares, legend texts and the palette; these survive clearChart and are
        /// removed only by clearColor.
        /// </summary>
        private List<string> nameLabelList_color = new List<string>();
        /// <summary>
        /// Fade-in animations added to LayoutAnimation, kept so clearAll can take them back out.
        /// </summary>
        private List<DoubleAnimation> aniLabelList = new List<DoubleAnimation>();
        #region main
        public Page()
        {
            InitializeComponent();
            // Exposes the ScriptableMember methods to page script under this name; script can
            // reach none of them before this runs.
            HtmlPage.RegisterScriptableObject("MELLATRASrc", this);
        }
        #endregion

        #region 对外函数
        [ScriptableMember]
        public void setLanguage(string language)
        {
            currentLanguage = language;
        }

        [ScriptableMember]
        public void setTopTitle(string topTitle)
        {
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
            return colorUsedData;
        }

        [ScriptableMember]
        public void setLeftLabel(string data)
        {
            leftLabel = data;
        }

        [ScriptableMember]
        public string getLeftLabel()
        {
            return leftLabel;
        }

        [ScriptableMember]
        public void setMax(double max)
        {
            this.max = max;
        }

        [ScriptableMember]
        public string getData()
        {
            return currentData;
        } 
        #endregion

        #region main
        [ScriptableMember]
        public void setData(string data)
        {
            string[] dataParts=data.Split(',');
            List<double> singleData = new List<double>();
            for (int i = 0; i < dataParts.Length; i++)
            {
                // Parsed with the invariant culture, so '.' is the decimal separator whatever the
                // browser's locale.
                singleData.Add(double.Parse(dataParts[i], CultureInfo.InvariantCulture));
            }

            dataList.Add(singleData);
            // Keeps at most 144 samples by dropping the oldest; at 3 px per step they span 432 px
            // left of the newest point.
            if (dataList.Count > 144)
            {
                dataList.Remove(dataList[0]);
            }

            // Rebuilt whole on each call; the Substring calls drop each row's trailing ',' and the
            // final '|'.
            currentData = "";
            for (int i = 0; i < dataList.Count; i++)
            {
                for (int j = 0; j < dataList[i].Count; j++)
                {
                    currentData += dataList[i][j]+",";
                }
                currentData = currentData.Substring(0, currentData.Length - 1);
                currentData += "|";
            }
            currentData = currentData.Substring(0, currentData.Length - 1);

            // sourceMax starts at 0, so the scale never drops below 0; all-zero or all-negative
            // data leaves max at 0, which is then raised to 1.
            double sourceMax = 0;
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
            if (max == 0)
            {
                max = 1;
            }
            // Only plot elements are removed; the legend and any open palette stay on screen.
            clearChart();
            draw();
        }

        /// <summary>
        /// Redraws axis labels, and one path and one end point per series, from the current window
        /// and max; when the window is empty it builds the animated legend instead. leftLabel must
        /// hold at least two numbers, since the tick spacing divides by the count minus 1.
        /// </summary>
        [ScriptableMember]
        public void draw()
        {
            string[] colorLabelParts = colorLabel.Split(',');
            string[] leftLabelParts = leftLabel.Split(',');
            int leftLabelCount = leftLabelParts.Length;
            List<double> leftLabelNumber = new List<double>();
            for (int i = 0; i < leftLabelCount; i++)
            {
                leftLabelNumber.Add(double.Parse(leftLabelParts[i], CultureInfo.InvariantCulture));
            }

            // With two or more samples the input values are replaced by even steps from 0 to max:
            // 5 ticks and max 40 give 0, 10, 20, 30, 40.
            if (dataList.Count > 1)
            {
                for (int i = 0; i < leftLabelNumber.Count; i++)
                {
                    leftLabelNumber[i] = max / (leftLabelNumber.Count - 1) * i;
                }
            }

            colorUsedData = "";
            for (int i = 0; i < colorLabelParts.Length; i++)
            {
                colorUsedData += getColor(i) + ",";
            }
            colorUsedData = colorUsedData.Substring(0, colorUsedData.Length - 1);

            // Computed in integers before the assignment: 5 ticks give (105 - 50) / 4 = 13, so
            // each tick sits 23 px (13 plus the 10-px label) above the one below.
            double leftLabelInterval = (105 - (leftLabelNumber.Count * 10)) / (leftLabelNumber.Count - 1);
            leftLabel = "";
            for (int k = 0; k < leftLabelNumber.Count; k++)
            {
                // The bottom label is fixed at "0" and the top one shows max at originY - 110,
                // outside the spacing formula; values below 10 get two decimals.
                if (k == 0)
                {
                    addTextBlock("leftLabelAxis_" + k, "0", originY - 13, 35, "#000000", 72, 10, 1, 10, TextAlignment.Right, false);
                    leftLabel += "0,";
                }
                else if (k == leftLabelNumber.Count - 1)
                {
                    addTextBlock("leftLabelAxis_" + k, leftLabelNumber[k] >= 10 ? max.ToString("0") : max.ToString("0.00"), originY - 110, 35, "#000000", 72, 10, 1, 10, TextAlignment.Right, false);
                    // The stored top value is max unformatted, unlike the shown text.
                    leftLabel += max.ToString() + ",";
                }
                else
                {
                    if (leftLabelNumber[k] >= 10)
                    {
                        // e.g. tick 1 of 5 gets top 168 - 13 - 23 = 132.
                        addTextBlock("leftLabelAxis_" + k, leftLabelNumber[k].ToString("0"), originY - 13 - (leftLabelInterval + 10) * k, 35, "#000000", 72, 10, 1, 10, TextAlignment.Right, false);
                        leftLabel += leftLabelNumber[k].ToString("0") + ",";
                    }
                    else
                    {
                        addTextBlock("leftLabelAxis_" + k, leftLabelNumber[k].ToString("0.00"), originY - 13 - (leftLabelInterval + 10) * k, 35, "#000000", 72, 10, 1, 10, TextAlignment.Right, false);
                        leftLabel += leftLabelNumber[k].ToString("0.00") + ",";
                    }
                }
            }
            // Drops the trailing ',' so getLeftLabel returns exactly the drawn values.
            leftLabel = leftLabel.Substring(0, leftLabel.Length - 1);

            // The legend is built only on an empty window, so it comes from a direct draw call
            // before any data or after clearAll.
            if (dataList.Count == 0)
            {
                int rowNum = 0;
                if (colorLabel != "")
                {
                    for (int i = 0; i < colorLabelParts.Length; i++)
                    {
                        int topOffset = 0;
                        int columnNum = i;
                        // Five entries per row: entry 7 lands in row 1 (top 45) and column 2
                        // (square left 232, text left 248).
                        if (i % 5 == 0 && i != 0)
                        {
                            rowNum++;
                        }
                        topOffset = rowNum * 15;
                        columnNum = i % 5;
                        // The square starts at opacity 0 and is faded in below; its name carries
                        // the index that colorPanelClick reads back.
                        Rectangle leftColorPanel = addPanelRectangle("netWordColorPanel_" + i, 30 + topOffset, 12 + 110 * columnNum, 12, 12, 3, 3, 0, getColor(i));
                        // Shows the name shortened by getLimitTitle, with the full name as
                        // tooltip, in an 80-px wrapping box.
                        addWidthText("netWordColorText_" + i, getLimitTitle(colorLabelParts[i], 12), colorLabelParts[i], 30 + topOffset, 28 + 110 * columnNum, getColor(i), 10, 0, 100, false, 80,TextAlignment.Center);
                        bandAnimation("netWordColorPanel_" + i, 0, 1, "Rectangle.Opacity", 0, 0.8);
                        bandAnimation("netWordColorText_" + i, 0, 1, "TextBlock.Opacity", 0, 0.5);
                        leftColorPanel.MouseEnter += new MouseEventHandler(colorPanelOver);
                        leftColorPanel.MouseLeave += new MouseEventHandler(colorPanelOut);
                        leftColorPanel.MouseLeftButtonUp += new MouseButtonEventHandler(colorPanelClick);
                    }
                }
                // Plays every fade queued by bandAnimation so far.
                LayoutAnimation.Begin();
            }

            // Pixels per unit: max 50 gives 2.1, so a value of 25 is drawn at y = 168 - 2 - 52.5 =
            // 113.5.
            double leftLabelToDisplayRate = max == 0 ? displayAreaHeight : displayAreaHeight / max; ;
            
            if (dataList.Count > 0)
            {
                // One path per series, walking newest to oldest: the newest lands at x 540 and
                // each older one 3 px further left, so 144 samples reach x 111.
                for (int i = 0; i < dataList[0].Count; i++)
                {
                    PointCollection dataPoint = new PointCollection();
                    for (int j = dataList.Count - 1; j >= 0; j--)
                    {
                        Point singlePoint = new Point(originX + 1 - 3 * (dataList.Count - j), originY - 2 - (leftLabelToDisplayRate * dataList[j][i]));
                        dataPoint.Add(singlePoint);
                    }
                    // The path starts at x 543 at the newest value's height, so it begins with a
                    // short level stub before the 540 point.
                    addPath("netWorkPath_" + i, originX + 1, originY - 2 - (leftLabelToDisplayRate * dataList[dataList.Count - 1][i]), getColor(i), dataPoint);

                    // An 8-px point whose top is originY - 6 - scaled value, so its centre sits on
                    // the line at originY - 2 - scaled value; the tooltip shows the raw newest
                    // value.
                    Ellipse dataPointEllipse = addEllipse("dataPoint_" + i, dataList[dataList.Count - 1][i].ToString(), originY - 6 - (leftLabelToDisplayRate * dataList[dataList.Count - 1][i]), originX, 8, 8, 1, getColor(i), 1, 10);
                    dataPointEllipse.MouseEnter += new MouseEventHandler(dataPointOver);
                    dataPointEllipse.MouseLeave += new MouseEventHandler(dataPointOut);
                }
            }
            setTimeoutCount++;
            // Tested for equality, so the palette closes once, on the eighth draw with data after
            // opening; later draws leave the counter climbing.
            if (dataList.Count != 0 && setTimeoutCount == 8)
            {
                nameLabelList_color.Remove("netWorkColorBoard");
                LayoutRoot.Children.Remove((Canvas)(LayoutRoot.FindName("netWorkColorBoard")));
            }
        }

        [ScriptableMember]
        public void clearAll()
        {
            // Stops the storyboard, then detaches the fades that bandAnimation added; titles,
            // labels, colors and max keep their values.
            LayoutAnimation.Stop();
            int aniLabelListCount = aniLabelList.Count;
            for (int i = 0; i < aniLabelListCount; i++)
            {
                LayoutAnimation.Children.Remove(aniLabelList[i]);
            }
            aniLabelList.Clear();
            dataList.Clear();
            clearChart();
            clearColor();
        }

        public void clearColor()
        {
            // Removes every legend and palette element by its recorded name, then forgets the
            // names.
            int nameLabelListCount = nameLabelList_color.Count;
            for (int i = 0; i < nameLabelListCount; i++)
            {
                LayoutRoot.Children.Remove((UIElement)(LayoutRoot.FindName(nameLabelList_color[i])));
            }
            nameLabelList_color.Clear();
        }

        public void clearChart()
        {
            int nameLabelListCount = nameLabelList_root.Count;
            for (int i = 0; i < nameLabelListCount; i++)
            {
                LayoutRoot.Children.Remove((UIElement)(LayoutRoot.FindName(nameLabelList_root[i])));
            }
            nameLabelList_root.Clear();
        }

        #region 颜色块
        #region -my event
        /// <summary>
        /// Shared by legend squares and palette squares: a hand cursor and a 1-px black outline
        /// while hovered.
        /// </summary>
        private void colorPanelOver(object sender, MouseEventArgs e)
        {
            Rectangle selectOne = (Rectangle)sender;
            selectOne.Cursor = Cursors.Hand;
            selectOne.StrokeThickness = 1;
            selectOne.Stroke = new SolidColorBrush(Colors.Black);
        }
        private void colorPanelOut(object sender, MouseEventArgs e)
        {
            Rectangle selectOne = (Rectangle)sender;
            selectOne.StrokeThickness = 0;
        }
        private void colorPanelClick(object sender, MouseButtonEventArgs e)
        {
            Rectangle selectOne = (Rectangle)sender;
            // Skips the 18-character prefix "netWordColorPanel_" to recover the series index;
            // panelIndex is its legend column.
            int index = int.Parse(selectOne.Name.Substring(18, selectOne.Name.Length - 18));
            int panelIndex = index % 5;
            // Only one palette exists at a time: any open one is removed first.
            nameLabelList_color.Remove("netWorkColorBoard");
            LayoutRoot.Children.Remove((Canvas)(LayoutRoot.FindName("netWorkColorBoard")));
            // Opens a 73x73 palette under the clicked column, e.g. column 2 at left 265; the index
            // is built into its square names for colorBoardClick.
            Canvas canvasBoard = getCanvasBoard("netWorkColorBoard",index, 35, 45 + 110 * panelIndex, 73, 73, "#B8E8FE");
            setTimeoutCount = 0;
        }
        private void colorBoardClick(object sender, MouseButtonEventArgs e)
        {
            Rectangle selectOne = (Rectangle)sender;
            string panelName = selectOne.Name;
            int lastIndex = panelName.LastIndexOf('_');
            // Names look like "small_netWorkColorBoard3_10": the 23-character prefix is skipped,
            // the number before the last '_' is the series (3), and the one after it is the
            // palette slot (10).
            int oldIndex = int.Parse(panelName.Substring(23, lastIndex - 23));
            int newIndex = int.Parse(panelName.Substring(lastIndex+1, panelName.Length - lastIndex-1));
            // Recolors the series first, so the legend updates below read the new color; plotted
            // paths take it on the next draw.
            changeColorData(oldIndex, newIndex);
            nameLabelList_color.Remove("netWorkColorBoard");
            LayoutRoot.Children.Remove((Canvas)(LayoutRoot.FindName("netWorkColorBoard")));//删除色块板子

            //修改顶部颜色块
            Rectangle leftColorPanel = (Rectangle)(LayoutRoot.FindName("netWordColorPanel_" + oldIndex));
            TextBlock leftColorText = (TextBlock)(LayoutRoot.FindName("netWordColorText_" + oldIndex));
            leftColorPanel.Fill = new SolidColorBrush(argbToColor(stringToArgbString(this.getColor(oldIndex))));
            leftColorText.Foreground = new SolidColorBrush(argbToColor(stringToArgbString(this.getColor(oldIndex))));
        }
        #endregion
        #region -数据点
        private void dataPointOver(object sender, MouseEventArgs e)
        {
            Ellipse ellipse = sender as Ellipse;
            // Grows from 8 to 12 px and moves up-left by 2, so the centre stays put; dataPointOut
            // reverses both.
            ellipse.Height = 12;
            ellipse.Width = 12;
            ellipse.SetValue(Canvas.TopProperty, double.Parse((ellipse.GetValue(Canvas.TopProperty)).ToString()) - 2);
            ellipse.SetValue(Canvas.LeftProperty, double.Parse((ellipse.GetValue(Canvas.LeftProperty)).ToString()) - 2);
        }

        private void dataPointOut(object sender, MouseEventArgs e)
        {
            Ellipse ellipse = sender as Ellipse;
            ellipse.Height = 8;
            ellipse.Width = 8;
            ellipse.SetValue(Canvas.TopProperty, double.Parse((ellipse.GetValue(Canvas.TopProperty)).ToString()) + 2);
            ellipse.SetValue(Canvas.LeftProperty, double.Parse((ellipse.GetValue(Canvas.LeftProperty)).ToString()) + 2);
        }
        #endregion
        #region -按钮颜色
        private void changeColorData(int oldIndex, int newIndex)
        {
            // oldIndex % 15 is the slot getColor reads, so series 17 and series 2 share, and
            // change, the same color.
            colorData[oldIndex % 15] = getStaticColor(newIndex);
        }
        /// <summary>
        /// Fixed palette, starting equal to colorData, used for the palette squares so their colors
        /// never change; slot 15 wraps to slot 0.
        /// </summary>
        private string getStaticColor(int index)
        {
            int newIndex = index;
            if (index > 14)
            {
                newIndex = index % 15;
            }
            string[] tmpColor = new string[15] 
            {
                        "#1d69cf","#f49603","#0a8800","#d11919","#7300ba","#009897","#3f5501","#f03800", 
                        "#ff0000","#262626","#081a3e","#2d1c8e","#6a1342","#b35e20","#0f3a62"
            };
            return tmpColor[newIndex];
        }
        /// <summary>
        /// Wraps series beyond 15 colors: index 17 reads colorData[2].
        /// </summary>
        private string getColor(int index)
        {
            int newIndex = index;
            if (index > 14)
            {
                newIndex = index % 15;
            }
            return colorData[newIndex];
        } 
        #endregion
        #endregion
        #endregion

        #region 函数
        #region -颜色类型转换
        /// <summary>
        /// Turns "#rrggbb" into fully opaque "#FFrrggbb" for argbToColor; expects exactly that
        /// 7-character form.
        /// </summary>
        private string stringToArgbString(string colorStr)
        {
            return "#" + "FF" + colorStr.Substring(1, 6);
        }
        /// <summary>
        /// Reads four hex byte pairs after '#', e.g. "#FF1d69cf" gives A 255, R 29, G 105, B 207.
        /// </summary>
        private Color argbToColor(string myColor)
        {
            return Color.FromArgb(Convert.ToByte(myColor.Substring(1, 2), 16)//A
                       , Convert.ToByte(myColor.Substring(3, 2), 16)//R
                       , Convert.ToByte(myColor.Substring(5, 2), 16)//G
                       , Convert.ToByte(myColor.Substring(7, 2), 16));//B
        }
        #endregion
        #region -标签文字
        /// <summary>
        /// Builds a positioned, colored TextBlock without adding it; the caller adds it and picks
        /// which removal list records its name.
        /// </summary>
        private TextBlock getTextBlock(string xName, string textStr, double top, double left, string color, int fontSize, int opacity, int zIndex, bool isBold)
        {
            TextBlock textBlock = new TextBlock();
            textBlock.SetValue(NameProperty, xName);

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
        private void addTextBlock(string xName, string textStr, double top, double left, string color, double width, int fontSize, int opacity, int zIndex, TextAlignment align, bool isBold)
        {
            TextBlock textBlock = getTextBlock(xName, textStr,top,left,color,fontSize,opacity,zIndex,isBold);
            textBlock.Width = width;
            textBlock.TextAlignment = align;
            LayoutRoot.Children.Add(textBlock);
            // Recorded as a plot element, so every redraw removes it.
            nameLabelList_root.Add(xName);
        }
        #endregion

        #region -动画
        /// <summary>
        /// Queues a fade of the named element from form to to on the given property, written as
        /// "(Rectangle.Opacity)", and records it for clearAll; it plays only when
        /// LayoutAnimation.Begin runs.
        /// </summary>
        private void bandAnimation(string target, double form, double to, string property, double begin, double duration)
        {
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
        #endregion

        #region -矢量图形
        /*<Ellipse></Ellipse>*/
        private Ellipse addEllipse(string xName, string toolTip, double top, double left, double width, double height, int strokeThick, string color, int opacity, int zIndex)
        {
            Ellipse ellipse = new Ellipse();
            ToolTipService.SetToolTip(ellipse, toolTip);
            ellipse.SetValue(NameProperty, xName);
            ellipse.SetValue(Canvas.TopProperty, top);
            ellipse.SetValue(Canvas.LeftProperty, left);
            ellipse.Width = width;
            ellipse.Height = height;
            ellipse.StrokeThickness = strokeThick;
            ellipse.Stroke = new SolidColorBrush(argbToColor(stringToArgbString(color)));
            // The white fill at zIndex 10 covers the path end beneath the point.
            ellipse.Fill = new SolidColorBrush(Colors.White);
            ellipse.Opacity = opacity;
            ellipse.SetValue(Canvas.ZIndexProperty, zIndex);
            LayoutRoot.Children.Add(ellipse);
            nameLabelList_root.Add(xName);
            return ellipse;
        }

        /*<Line></Line>*/
        private void addLine(string xName, double X1, double Y1, double X2, double Y2, string stroke, int thickness, int opacity)
        {
            Line myLine = new Line();
            myLine.SetValue(NameProperty, xName);
            // Shifts each end by half a pixel, which centres a 1-px stroke on one pixel row
            // instead of straddling two.
            myLine.X1 = X1 + 0.5;
            myLine.Y1 = Y1 + 0.5;
            myLine.X2 = X2 + 0.5;
            myLine.Y2 = Y2 + 0.5;
            myLine.Stroke = new SolidColorBrush(argbToColor(stringToArgbString(stroke)));
            myLine.StrokeThickness = thickness;
            myLine.Opacity = opacity;
            LayoutRoot.Children.Add(myLine);
            nameLabelList_root.Add(xName);
        }

        /*<Path></Path>*/
        private void addPath(string xName, double beginX, double beginY, string color, PointCollection point)
        {
            Path myPath = new Path();
            myPath.SetValue(NameProperty, xName);
            myPath.Stroke = new SolidColorBrush(argbToColor(stringToArgbString(color)));
            myPath.StrokeThickness = 1;

            PathGeometry pathGeometry = new PathGeometry();
            PathFigure pathFigure = new PathFigure();
            pathFigure.StartPoint = new Point(beginX, beginY);

            // One straight segment to each point in order, starting from StartPoint.
            for (int i = 0; i < point.Count; i++)
            {
                LineSegment lineSegment = new LineSegment();
                lineSegment.Point = point[i];
                pathFigure.Segments.Add(lineSegment);
            }
   
            pathGeometry.Figures.Add(pathFigure);
            myPath.Data = pathGeometry;
            nameLabelList_root.Add(xName);
            LayoutRoot.Children.Add(myPath);
        }

        /*addTextBlock + toolTip*/
        private void addWidthText(string xName, string textStr, string toolTip, double top, double left, string color, int fontSize, int opacity, int zIndex, bool isBold, double width, TextAlignment align)
        {
            TextBlock textBlock = getTextBlock(xName, textStr, top, left, color, fontSize, opacity, zIndex, isBold);
            ToolTipService.SetToolTip(textBlock, toolTip);
            textBlock.Width = width;
            textBlock.MaxWidth = width;
            textBlock.TextAlignment = align;
            textBlock.TextWrapping = TextWrapping.Wrap;
            LayoutRoot.Children.Add(textBlock);
            // Recorded with the legend, not the plot, so chart redraws keep it.
            nameLabelList_color.Add(xName);
        }
        #endregion

        #region -矩形
        private Rectangle getRectangle(string xName, double top, double left, double width, double height)
        {
            Rectangle rec = new Rectangle();
            rec.SetValue(NameProperty, xName);
            rec.SetValue(Canvas.TopProperty, top);
            rec.SetValue(Canvas.LeftProperty, left);
            rec.Width = width;
            rec.Height = height;
            return rec;
        }
        /*<Rectangle></Rectangle>*/
        private Rectangle addPanelRectangle(string xName, double top, double left, double width, double height, double radiusX, double radiusY, double opacity, string color)
        {
            Rectangle rec = getRectangle(xName,top,left,width,height);
            rec.Fill = new SolidColorBrush(argbToColor(stringToArgbString(color)));
            rec.RadiusX = radiusX;
            rec.RadiusY = radiusY;
            rec.Opacity = opacity;

            LayoutRoot.Children.Add(rec);
            nameLabelList_color.Add(xName);
            return rec;
        }
        /// <summary>
        /// Adds to the given canvas instead of LayoutRoot, but still records the name in the legend
        /// list.
        /// </summary>
        private Rectangle addPanelRectangle(string xName, double top, double left, double width, double height, double radiusX, double radiusY, double opacity, string color, Canvas canvas)
        {
            Rectangle rec = getRectangle(xName, top, left, width, height);
            rec.Fill = new SolidColorBrush(argbToColor(stringToArgbString(color)));
            rec.RadiusX = radiusX;
            rec.RadiusY = radiusY;
            rec.Opacity = opacity;

            canvas.Children.Add(rec);
            nameLabelList_color.Add(xName);
            return rec;
        }
        #endregion

        #region -颜色面板
        private Canvas getCanvasBoard(string xName, int index,double top,double left,double width,double height, string color)
        {
            Canvas canvas = new Canvas();
            canvas.SetValue(NameProperty, xName);
            canvas.SetValue(Canvas.TopProperty, top);
            canvas.SetValue(Canvas.LeftProperty, left);
            // zIndex 1000 keeps the palette above the chart and legend.
            canvas.SetValue(Canvas.ZIndexProperty, 1000);
            canvas.Background = new SolidColorBrush(argbToColor(stringToArgbString(color)));
            canvas.Width = width;
            canvas.Height = height;

            // Sixteen 12-px squares at a 17-px pitch with 5-px margins: the last column ends at 5
            // + 51 + 12 = 68, leaving 5 px inside the 73-px board.
            for(int i=0;i<16;i++)
            {
                int rowNum = i / 4;
                int columnNum = i % 4;
                Rectangle block = addPanelRectangle("small_" + xName + index+'_'+i, 5 + 17 * rowNum, 5 + 17 * columnNum, 12, 12, 3, 3, 1, getStaticColor(i),canvas);
                block.MouseLeftButtonUp += new MouseButtonEventHandler(colorBoardClick);
                block.MouseEnter += new MouseEventHandler(colorPanelOver);
                block.MouseLeave += new MouseEventHandler(colorPanelOut);
            }
            nameLabelList_color.Add(xName);
            LayoutRoot.Children.Add(canvas);
            return canvas;
        }
        #endregion

        #region -功能
        private string getLimitTitle(string oldTitle, int len)
        {
            string newTitle = "";
            // "ja" keeps half of len characters (12 gives 6) and any other language up to len,
            // each followed by "..." when cut, while the tooltip still holds the full name.
            if(currentLanguage!="ja")
            {
                if (oldTitle.Length > len)
                {
                    newTitle = oldTitle.Substring(0, len) + "...";
                }
                else
                {
                    newTitle = oldTitle;
                }
            }
            if (currentLanguage == "ja")
            {
                if (oldTitle.Length > len/2)
                {
                    newTitle = oldTitle.Substring(0, len / 2) + "...";
                }
                else
                {
                    newTitle = oldTitle;
                }
            }
            return newTitle;
        }
        #endregion
        #endregion
    }
}
