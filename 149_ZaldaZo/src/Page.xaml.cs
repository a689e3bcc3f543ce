/*
 * Draws an animated line chart in a Silverlight page hosted in a browser. Page script passes the
 * data in as delimited strings through the ScriptableMember setters and then calls draw(). draw
 * parses those strings into per-series lists, sets up a y scale with colored bands and dashed tick
 * lines, and maps each date label to an x offset between the earliest and latest date. It then
 * adds points, segments and labels that DoubleAnimations on one shared storyboard fade in or grow.
 * The element helpers record each name, and bandAnimation records each animation, so clearChart
 * can take the chart down before it is drawn again. A paged legend built from the comma-separated
 * top labels opens an HSL picker for a series color, and the chart is then cleared and redrawn
 * with the new palette entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Browser;
using System.Globalization;
using System.Windows.Media.Imaging;

namespace ZaldaZo
{
    public partial class Page : UserControl
    {
        private string xLabelGap = "";
        /// <summary>
        /// Chart anchor: the x axis runs from originX - 495 (70) to originX - 40 (525), and the y
        /// axis rises from originY + 5 (305) to originY - 210 (90).
        /// </summary>
        private double originX = 565;
        private double originY = 300;
        /// <summary>
        /// Equals the literal 210 that draw scales the highest y tick to.
        /// </summary>
        private double displayAreaHeight = 210;

        private string currentLanguage = "en";//缺省语言为英文

        private int itemIndex = 0;

        /// <summary>
        /// Pipe-separated series of comma-separated date labels in yyyy-mm-dd form; each series
        /// index lines up with the same index in yDate.
        /// </summary>
        private string xLabelStr = "";
        /// <summary>
        /// Pipe-separated groups of comma-separated numbers; draw takes the first group as the y
        /// tick values.
        /// </summary>
        private string yLabel = "";
        /// <summary>
        /// Values of the plotted points, grouped like xLabelStr, so yDate_item[j][i] is drawn at
        /// date xLabelString[j][i].
        /// </summary>
        private string yDate = "";
        /// <summary>
        /// Comma-separated legend titles, split again on each drawTopList call; setColorLabel
        /// writes this same field.
        /// </summary>
        private string topLabel = "";
        /// <summary>
        /// Comma-separated texts for the tick lines, read from the end, so the lowest tick above
        /// zero takes the last entry.
        /// </summary>
        private string rightLabel = "";
        private double yDataMax = 0;

        /// <summary>
        /// Latest and earliest chart date. draw sets them before it places any point, because
        /// GetOffsetXByDateString measures from them.
        /// </summary>
        private DateTime MaxDate = new DateTime();
        private DateTime MinDate = new DateTime();

        /// <summary>
        /// Hue in degrees, saturation and lightness of the color last committed in the picker.
        /// </summary>
        private double[] _hsl = new double[] { 0, 0, 0.5 };

        /// <summary>
        /// Names of legend swatches and texts, which clearChart removes from LayoutRoot.
        /// </summary>
        List<string> nameLabelList_panel = new List<string>();
        private Image downBtu = null;
        private Image upBtu = null;
        /// <summary>
        /// Current legend page, counted from 1; drawTopList changes it only after the requested
        /// page passes its range check.
        /// </summary>
        private int cuTopListPageNo = 1;

        /// <summary>
        /// The storyboard of the page's resources, under its key (WPF makes no field of a resource's name).
        /// </summary>
        private Storyboard LayoutAnimation
        {
            get { return (Storyboard)LayoutRoot.Resources["LayoutAnimation"]; }
        }

        public Page()
        {
            InitializeComponent();
            // This registration lets page script reach the ScriptableMember methods under the name
            // "MELLATRASrc".
            HtmlPage.RegisterScriptableObject("MELLATRASrc", this);

            // A press on the color board starts a drag, while moves and releases are caught on the
            // whole picker canvas, so the drag keeps going when the pointer leaves the board but
            // stays over the picker.
            ColorBoard.MouseLeftButtonDown += Picker_MouseLeftButtonDown;
            ColorPickerCanvas.MouseLeftButtonUp += Picker_MouseLeftButtonUp;
            ColorPickerCanvas.MouseMove += new MouseEventHandler(RootVisual_MouseMove);
        }
        /// <summary>
        /// The stored language code is read only by getLimitTitle.
        /// </summary>
        [ScriptableMember]
        public void setLanguage(string language)
        {
            currentLanguage = language;
        }

        bool displayPercentage = false;

        [ScriptableMember]
        public void setDisplayPercentage(bool flag)
        {
            displayPercentage = flag;
        }

        [ScriptableMember]
        public bool getDisplayPercentage()
        {
            return displayPercentage;
        }

        /// <summary>
        /// The title setters write straight into the XAML text blocks, so they take effect at once
        /// and clearChart does not remove them, unlike the data setters below, which only matter on
        /// the next draw.
        /// </summary>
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
        public void setXLabelGap(string gap)
        {
            xLabelGap = gap;
        }
        [ScriptableMember]
        public void setXLabelStr(string str)
        {
            xLabelStr = str;
        }

        [ScriptableMember]
        public void setYLabel(string yLabel)
        {
            this.yLabel = yLabel;
        }

        /// <summary>
        /// Stores the point values in the yDate field; they are parsed only when draw runs.
        /// </summary>
        [ScriptableMember]
        public void setYData(string yData)
        {
            yDate = yData;
        }

        [ScriptableMember]
        public void setTopLabel(string topLabel)
        {
            this.topLabel = topLabel;
        }

        [ScriptableMember]
        public void setRightLabel(string rightLabel)
        {
            this.rightLabel = rightLabel;
        }

        /// <summary>
        /// Series palette of 15 RGB strings. Series and legend entries cycle through it by index
        /// modulo 15, and ColorOkButton_Click overwrites one slot.
        /// </summary>
        string[] colorData = { 
                                "#1d69cf", "#f49603", "#0a8800", "#d11919", "#7300ba", "#009897", "#3f5501",
                                "#f03800", "#ff0000", "#262626", "#081a3e", "#2d1c8e", "#6a1342", "#b35e20", "#0f3a62"
                             };


        List<string> nameLabelList_root = new List<string>();
        /// <summary>
        /// Every DoubleAnimation that bandAnimation adds to the storyboard, kept so clearChart can
        /// remove exactly those.
        /// </summary>
        List<DoubleAnimation> aniLabelList = new List<DoubleAnimation>();

        string colorLabel = "";
        /// <summary>
        /// Comma-joined colors of the legend page now shown, rebuilt by drawTopList and returned by
        /// getColorData.
        /// </summary>
        string colorUsedData = "";

        /// <summary>
        /// Builds the whole chart from the stored strings and starts the storyboard. Element names
        /// are fixed per index, so a second draw without clearChart in between would add elements
        /// whose names are already present; the redraw paths in this class call clearChart first.
        /// Parsing uses the invariant culture, so decimals must use a dot.
        /// </summary>
        [ScriptableMember]
        public void draw()
        {
            itemIndex = 0;
            string[] xLabel_temp = xLabelGap.Split('|');
            List<List<double>> xLabel = new List<List<double>>();
            for (int i = 0; i < xLabel_temp.Length; i++)
            {
                List<double> itemGapList = new List<double>();
                string[] itemGap = xLabel_temp[i].Split(',');
                for (int j = 0; j < itemGap.Length; j++)
                {
                    // Empty pieces, as from a trailing comma or an empty setting, are skipped
                    // rather than parsed.
                    if (itemGap[j] != null && itemGap[j] != "")
                        itemGapList.Add(Double.Parse(itemGap[j], CultureInfo.InvariantCulture));
                }
                xLabel.Add(itemGapList);
            }

            string[] xLabelString_temp = xLabelStr.Split('|');
            List<List<string>> xLabelString = new List<List<string>>();
            for (int i = 0; i < xLabelString_temp.Length; i++)
            {
                List<string> itemGapList = new List<string>();
                string[] itemGap = xLabelString_temp[i].Split(',');
                for (int j = 0; j < itemGap.Length; j++)
                {
                    if (itemGap[j] != null && itemGap[j] != "")
                        itemGapList.Add(itemGap[j]);
                }
                xLabelString.Add(itemGapList);
            }

            string[] yLabel_temp = yLabel.Split('|');
            List<List<double>> yLabel_item = new List<List<double>>();
            for (int i = 0; i < yLabel_temp.Length; i++)
            {
                List<double> itemGapList = new List<double>();
                string[] itemGap = yLabel_temp[i].Split(',');
                for (int j = 0; j < itemGap.Length; j++)
                {
                    if (itemGap[j] != null && itemGap[j] != "")
                        itemGapList.Add(Double.Parse(itemGap[j], CultureInfo.InvariantCulture));
                }
                yLabel_item.Add(itemGapList);
            }

            string[] yDate_temp = yDate.Split('|');
            List<List<double>> yDate_item = new List<List<double>>();
            for (int i = 0; i < yDate_temp.Length; i++)
            {
                List<double> itemGapList = new List<double>();
                string[] itemGap = yDate_temp[i].Split(',');
                for (int j = 0; j < itemGap.Length; j++)
                {
                    if (itemGap[j] != null && itemGap[j] != "")
                        itemGapList.Add(Double.Parse(itemGap[j], CultureInfo.InvariantCulture));
                }
                yDate_item.Add(itemGapList);
            }

            string[] rightLabel_temp = rightLabel.Split(',');

            // yMax starts at 0, so at least one tick must be positive for yScale to be finite;
            // ticks [0, 50, 100, 150] give 150.
            double yMax = 0;
            for (int i = 0; i < yLabel_item[0].Count; i++)
            {
                if (yMax < yLabel_item[0][i])
                {
                    yMax = yLabel_item[0][i];
                }
            }
            yDataMax = yMax;

            //绘制右侧工具条
            downBtu = addImage("downBtu", "downBtu_out.png", 65, 420, 8, 16, 10);
            upBtu = addImage("upBtu", "upBtu_out.png", 46, 420, 8, 16, 10);
            nameLabelList_root.Add("downBtu");
            nameLabelList_root.Add("upBtu");

            downBtu.MouseEnter += new MouseEventHandler(downBtuOver);
            downBtu.MouseLeave += new MouseEventHandler(downBtuOut);
            upBtu.MouseEnter += new MouseEventHandler(upBtuOver);
            upBtu.MouseLeave += new MouseEventHandler(upBtuOut);
            downBtu.MouseLeftButtonUp += new MouseButtonEventHandler(downBtuClick);
            upBtu.MouseLeftButtonUp += new MouseButtonEventHandler(upBtuClick);
            downBtu.Visibility = Visibility.Collapsed;//（65-45）==20像素，而每个色块的高度是15+4=19，这就导致了最后一页的角标无法隐藏，所以之后会进行判断
            upBtu.Visibility = Visibility.Collapsed;
            // This must run after both buttons exist, since it sets their images and visibility.
            // It draws the page kept in cuTopListPageNo, so a redraw after a color change stays on
            // the same legend page.
            drawTopList(cuTopListPageNo);
           

            // Pixels per data unit, chosen so the highest tick lands 210 px above originY. With
            // yMax 150, yScale is 1.4 and a value of 50 sits 70 px up, at y 230.
            double yScale = 210 / yMax;

            //坐标轴线
            addLine("y_axis", originX - 491, originY + 5, originX - 491, originY + 5, "#000000", 1, 1);
            addLine("x_axis", originX - 495, originY, originX - 495, originY, "#000000", 1, 1);
            // Both axes start with zero length, and their end points are animated outward over the
            // first half second. The animated values take the place of the end points that addLine
            // set.
            bandAnimation("y_axis", originY + 5, originY - 210, "Line.Y2", 0, 0.5);
            bandAnimation("x_axis", originX - 495, originX - 40, "Line.X2", 0, 0.5);
            //绘制纵坐标线
            for (int i = 0; i < yLabel_item[0].Count; i++)
            {
                // Bands fill the space under the first three ticks above zero, each one grown
                // upward from the tick before. With ticks [0, 50, 100, 150] and yScale 1.4, green
                // covers 0–50 (y 300 to 230), orange 50–100 and pink 100–150. This relies on
                // ascending ticks; otherwise the animated heights come out negative.
                if (i == 1)
                {
                    addSimpleRectangle("greenBk", originY, originX - 490, 450, 0, "#E7FF92");
                    bandAnimation("greenBk", originY, originY - yScale * yLabel_item[0][i], "Canvas.Top", 0, 0.3);
                    bandAnimation("greenBk", 0, yScale * yLabel_item[0][i], "Rectangle.Height", 0, 0.3);
                }

                if (i == 2)
                {
                    addSimpleRectangle("orangeBK", originY - yScale * yLabel_item[0][i - 1], originX - 490, 450, 0, "#FFDB92");
                    // Orange starts at 0.3 s, when green has finished, and pink at 0.4 s, so the
                    // bands appear one after another.
                    bandAnimation("orangeBK", originY - yScale * yLabel_item[0][i - 1], originY - yScale * yLabel_item[0][i], "Canvas.Top", 0.3, 0.1);
                    bandAnimation("orangeBK", 0, yScale * yLabel_item[0][i] - yScale * yLabel_item[0][i - 1], "Rectangle.Height", 0.3, 0.1);
                }

                if (i == 3)
                {
                    addSimpleRectangle("pinkBK", originY - yScale * yLabel_item[0][i - 1], originX - 490, 450, 0, "#FFA192");
                    bandAnimation("pinkBK", originY - yScale * yLabel_item[0][i - 1], originY - yScale * yLabel_item[0][i], "Canvas.Top", 0.4, 0.1);
                    bandAnimation("pinkBK", 0, yScale * yLabel_item[0][i] - yScale * yLabel_item[0][i - 1], "Rectangle.Height", 0.4, 0.1);
                }

                // Tick 0 lies on the x axis, so it gets a left label but no dashed line and no
                // right label.
                if (i != 0)
                {
                    // Int16 conversion rounds the tick height to a whole pixel before addDashLine
                    // adds its half-pixel offset.
                    addDashLine("yLine_" + i, originX - 490, Convert.ToInt16(originY - yLabel_item[0][i] * yScale), originX - 490, Convert.ToInt16(originY - yLabel_item[0][i] * yScale), "#000000", 2, 1, 10, 1);
                    // Right labels are taken from the end. With rightLabel "High,Mid,Low" and four
                    // ticks, tick 1 shows Low, tick 2 Mid and tick 3 High, so rightLabel needs at
                    // least one entry per tick above zero.
                    addWidthTipText("rightLabel_" + i, rightLabel_temp[rightLabel_temp.Length - i], "", originY - 5 - yLabel_item[0][i] * yScale, originX - 33, "#000000", 10, 0, 10, false, 40, TextAlignment.Left);
                    bandAnimation("rightLabel_" + i, 0, 1, "TextBlock.Opacity", 0.5, 0.5);
                    bandAnimation("yLine_" + i, originX - 490, originX - 40, "Line.X2", 0.5, 0.5);
                }

                // The -5 shifts each 10-point label up so it sits across its tick line rather than
                // below it.
                addWidthTipText("yLabel_" + i, yLabel_item[0][i].ToString(), "", originY - 5 - yLabel_item[0][i] * yScale, originX - 540, "#000000", 10, 0, 10, false, 42, TextAlignment.Right);
                bandAnimation("yLabel_" + i, 0, 1, "TextBlock.Opacity", 0.5, 0.5);
            }

                //绘制被预测点及曲线
                    string MaxDateString="0000-00-00";
                    // Seeds for the string scan: any zero-padded yyyy-mm-dd date compares above
                    // the max seed and below the min seed, so the first real date replaces both.
                    // String order matches date order only when months and days have two digits.
                    string MinDateString="3000-00-00";

                    for (int j1 = 0; j1 < xLabelString.Count; j1++)
                    {
                        for (int j2 = 0; j2 < xLabelString[j1].Count; j2++)
                        {
                            MaxDateString = MaxDateString.CompareTo(xLabelString[j1][j2]) > 0 ? MaxDateString : xLabelString[j1][j2];
                            // Empty labels are skipped for the minimum. For the maximum an empty
                            // string never wins, since it sorts below any date.
                            MinDateString = MinDateString.CompareTo(xLabelString[j1][j2]) < 0 ? MinDateString : (xLabelString[j1][j2].CompareTo("") == 0 ? MinDateString : xLabelString[j1][j2]);
                        }
                    }

                    // If no series holds a date, both seeds remain, and GetDateObjFromString
                    // returns DateTime.MinValue for each.
                    MaxDate = GetDateObjFromString(MaxDateString);
                    MinDate = GetDateObjFromString(MinDateString);

                    // Time for one segment. The curve of the first series takes 0.5 s in all,
                    // split over its gaps, so 5 values give 0.125 s per segment. Other series use
                    // the same step, so a longer series runs past the 0.5 s.
                    double tTimeAni = 0.5 / (yDate_item[0].Count - 1);
                    for (int j = 0; j < xLabelString.Count; j++)
                    {
                        // An 8 px point with left 71 + offset is centered at 75 + offset, the x
                        // where its segments start and end. A top of originY - 2 - v × yScale
                        // likewise centers it on originY + 2 - v × yScale.
                        for (int i = 0; i < xLabelString[j].Count; i++)
                        {
                            //绘制特定位置的黄点
                            addToolTipEllipse("expectPoint_" +j+ "_" + i, (originY - 2) - yDate_item[j][i] * yScale, 71 + GetOffsetXByDateString(xLabelString[j][i]), 8, 8, 1, colorData[j%15], "#FFFFFF", 0, 10, yDate_item[j][i].ToString());

                            // Date labels hang below the axis at left 85 + offset, turned 90
                            // degrees about their top-left corner so they read downward.
                            addRotateTextBlock("bottomLabel_" +j + "_" +i, xLabelString[j][i], "", originY + 6, 85 + GetOffsetXByDateString(xLabelString[j][i]), "#000000", 10, 0, 90, 10, false);
                            bandAnimation("bottomLabel_" + j+ "_" +i, 0, 1, "TextBlock.Opacity", 0.5, 0.5);
                            // Points fade in one after another, point i starting at 0.5 + i ×
                            // step, together with the segment that leaves it.
                            bandAnimation("expectPoint_" + j+ "_" +i, 0, 1, "Ellipse.Opacity", 0.5 + tTimeAni * i, tTimeAni);

                            // The last point has no successor, so only the first Count - 1 points
                            // start a segment.
                            if (i < xLabelString[j].Count - 1)
                            {
                                // Each segment starts as a zero-length line at point i, and its
                                // end is animated to point i + 1, so the curve is drawn out from
                                // left to right.
                                addLine("expectLine_" +j+ "_" + i, 75 + GetOffsetXByDateString(xLabelString[j][i]), originY + 2 - yDate_item[j][i] * yScale, 75 + GetOffsetXByDateString(xLabelString[j][i]), originY + 2 - yDate_item[j][i] * yScale, colorData[j%15], 2, 1);

                                bandAnimation("expectLine_" +j+ "_" + i, 75 + GetOffsetXByDateString(xLabelString[j][i]), 75 + GetOffsetXByDateString(xLabelString[j][i + 1]), "Line.X2", 0.5 + tTimeAni * i, tTimeAni);
                                bandAnimation("expectLine_" +j+ "_" + i, originY + 2 - yDate_item[j][i] * yScale, originY + 2 - yDate_item[j][i + 1] * yScale, "Line.Y2", 0.5 + tTimeAni * i, tTimeAni);
                            }
                        }
                    }


            // Starts every animation added above; each one waits for its own BeginTime.
            LayoutAnimation.Begin();

        }


        /// <summary>
        /// Removes what draw and drawTopList added, so draw can use the same names again. The
        /// storyboard is stopped first because Silverlight does not allow changes to the children
        /// of an active storyboard; stopping also drops the animated values.
        /// </summary>
        [ScriptableMember]
        public void clearChart()
        {
            LayoutAnimation.Stop();

            int aniLabelLength = aniLabelList.Count;
            for (int i = 0; i < aniLabelLength; i++)
            {
                LayoutAnimation.Children.Remove(aniLabelList[i]);
            }

            int nameLaberListLen = nameLabelList_root.Count;
            for (int i = 0; i < nameLaberListLen; i++)
            {
                // Elements are looked up by name on LayoutRoot, where each helper added them. The
                // paging buttons are in this list too, so draw creates them again.
                LayoutRoot.Children.Remove((UIElement)LayoutRoot.FindName(nameLabelList_root[i]));
            }

            // Legend swatches and texts are tracked in their own list and removed here as well.
            nameLaberListLen = nameLabelList_panel.Count;
            for (int i = 0; i < nameLaberListLen; i++)
            {
                LayoutRoot.Children.Remove((UIElement)LayoutRoot.FindName(nameLabelList_panel[i]));
            }

            aniLabelList.Clear();
            nameLabelList_root.Clear();
        }


        /// <summary>
        /// Turns a yyyy-mm-dd string into a DateTime, so "2021-03-07" gives 7 March 2021; the two
        /// scan seeds map to DateTime.MinValue. Text that is not three dash-separated integers
        /// forming a valid date throws.
        /// </summary>
        private DateTime GetDateObjFromString(String dateString)
        {
            if (dateString == "0000-00-00" || dateString == "3000-00-00")
            {
                return DateTime.MinValue;
            }
            else
            {
                string[] dates = dateString.Split('-');
                DateTime dateTime = new DateTime(int.Parse(dates[0]), int.Parse(dates[1]), int.Parse(dates[2]));
                return dateTime;
            }
        }

        /// <summary>
        /// Maps a date linearly onto 0..450 px between MinDate and MaxDate. With MinDate 2021-01-01
        /// and MaxDate 2021-01-11, 2021-01-06 gives 450 × 5 / 10 = 225. When all dates are equal
        /// the range is zero and each point sits at offset 0. The product is formed in long before
        /// the division, which stays in range for spans up to about 65 years.
        /// </summary>
        private int GetOffsetXByDateString(String dateString)
        {
            DateTime dObj = GetDateObjFromString(dateString);
            long range = MaxDate.ToFileTime() - MinDate.ToFileTime();
            if (range == 0)
            {
                return 0;
            }
            int result = (int)(450 * (dObj.ToFileTime() - MinDate.ToFileTime()) / range);
            return result;
        }

        /// <summary>
        /// Hover feedback for round icons: orange with a hand cursor on enter, white again on
        /// leave.
        /// </summary>
        private void topItemsIconEnter(object sender, MouseEventArgs e)
        {
            Ellipse el = (Ellipse)sender;
            el.Fill = new SolidColorBrush(Colors.Orange);
            el.Cursor = Cursors.Hand;
        }

        private void topItemsIconLeave(object sender, MouseEventArgs e)
        {
            Ellipse el = (Ellipse)sender;
            el.Fill = new SolidColorBrush(Colors.White);
        }

        private void topItemsIconClick(object sender, MouseButtonEventArgs e)
        {
            Ellipse el = (Ellipse)sender;
            String name = el.Name;
            // The index is whatever follows the first 13 characters of the ellipse name. Index 0
            // is ignored, and any other index leads to a full clear and redraw.
            int idx = int.Parse(name.Substring(13, name.Length - 13));
            if (0 != idx)
            {
                itemIndex = idx;
                clearChart();
                draw();
            }

        }

        /// <summary>
        /// Adds full alpha to an #RRGGBB string, so "#1d69cf" becomes "#FF1d69cf".
        /// </summary>
        private String stringToArgbString(String colorStr)
        {
            return "#FF" + colorStr.Substring(1, 6);
        }

        /// <summary>
        /// Drops the alpha pair from the #AARRGGBB form that Color.ToString returns, so "#FF1D69CF"
        /// becomes "#1D69CF".
        /// </summary>
        private String ArgbStringToString(String colorStr)
        {
            return "#" + colorStr.Substring(3);
        }

        /// <summary>
        /// Reads an #AARRGGBB string as four hex byte pairs; input passed through
        /// stringToArgbString has alpha FF.
        /// </summary>
        private Color argbToColor(String myColor)
        {
            return Color.FromArgb(Convert.ToByte(myColor.Substring(1, 2), 16), Convert.ToByte(myColor.Substring(3, 2), 16), Convert.ToByte(myColor.Substring(5, 2), 16), Convert.ToByte(myColor.Substring(7, 2), 16));
        }

        /// <summary>
        /// Reads #RRGGBB with alpha fixed at 255.
        /// </summary>
        private Color rgbToColor(String myColor)
        {
            return Color.FromArgb(Convert.ToByte("FF", 16), Convert.ToByte(myColor.Substring(1, 2), 16), Convert.ToByte(myColor.Substring(3, 2), 16), Convert.ToByte(myColor.Substring(5, 2), 16));
        }

        /// <summary>
        /// The chart helpers set the given name, Canvas position and z-order, add the element to
        /// LayoutRoot and record the name so clearChart can remove it. The name is also what
        /// bandAnimation targets through Storyboard.TargetName.
        /// </summary>
        private Ellipse addEllipse(string xName, double top, double left, double width, double height, int strokeThick, String color, String fill, int opacity, int zIndex)
        {
            Ellipse xE = new Ellipse();
            xE.SetValue(Ellipse.NameProperty, xName);
            xE.SetValue(Canvas.TopProperty, top);
            xE.SetValue(Canvas.LeftProperty, left);
            xE.Width = width;
            xE.Height = height;
            xE.StrokeThickness = strokeThick;
            xE.Stroke = new SolidColorBrush(argbToColor(stringToArgbString(color)));
            xE.Fill = new SolidColorBrush(argbToColor(stringToArgbString(fill)));
            xE.Opacity = opacity;
            xE.SetValue(Canvas.ZIndexProperty, zIndex);
            LayoutRoot.Children.Add(xE);
            nameLabelList_root.Add(xName);
            return xE;
        }

        private Ellipse addToolTipEllipse(string xName, double top, double left, double width, double height, int strokeThick, String color, String fill, int opacity, int zIndex, String tooltip)
        {
            Ellipse xE = new Ellipse();
            // The tooltip shows the point's value as text; an empty string leaves the point
            // without one.
            if (tooltip != "")
                ToolTipService.SetToolTip(xE, tooltip);
            xE.SetValue(Ellipse.NameProperty, xName);
            xE.SetValue(Canvas.TopProperty, top);
            xE.SetValue(Canvas.LeftProperty, left);
            xE.Width = width;
            xE.Height = height;
            xE.StrokeThickness = strokeThick;
            xE.Stroke = new SolidColorBrush(argbToColor(stringToArgbString(color)));
            xE.Fill = new SolidColorBrush(argbToColor(stringToArgbString(fill)));
            // draw passes 0 here and fades the point in with an animation.
            xE.Opacity = opacity;
            xE.SetValue(Canvas.ZIndexProperty, zIndex);
            LayoutRoot.Children.Add(xE);
            nameLabelList_root.Add(xName);
            return xE;
        }

        /// <summary>
        /// Builds a text block without adding it anywhere; the caller picks the parent and the name
        /// list that records it.
        /// </summary>
        private TextBlock getTextBlock(string xName, string textStr, double top, double left, String color, int fontSize, int opacity, int zIndex, bool isBold)
        {
            TextBlock xB = new TextBlock();
            xB.SetValue(TextBlock.NameProperty, xName);
            xB.Text = textStr;
            xB.SetValue(Canvas.TopProperty, top);
            xB.SetValue(Canvas.LeftProperty, left);
            xB.Foreground = new SolidColorBrush(argbToColor(stringToArgbString(color)));
            xB.FontSize = fontSize;
            xB.Opacity = opacity;
            xB.SetValue(Canvas.ZIndexProperty, zIndex);
            if (isBold)
            {
                xB.SetValue(TextBlock.FontWeightProperty, FontWeights.SemiBold);
            }
            return xB;
        }

        private Rectangle getRectangle(string xName, double top, double left, double width, double height)
        {
            Rectangle xR = new Rectangle();
            xR.SetValue(Rectangle.NameProperty, xName);
            xR.SetValue(Canvas.TopProperty, top);
            xR.SetValue(Canvas.LeftProperty, left);//Canvas.LeftProperty:设置矩形的左边到canvas的左边。
            xR.Width = width;
            xR.Height = height;
            return xR;
        }

        /// <summary>
        /// A fixed width with wrapping lets TextAlignment work. The right-aligned y labels, 42 px
        /// wide at left 25, all end at x 67, just left of the axis.
        /// </summary>
        private void addWidthTipText(string xName, string textStr, string toolTip, double top, double left, String color, int fontSize, int opacity, int zIndex, bool isBold, double width, TextAlignment align)
        {
            TextBlock xT = getTextBlock(xName, textStr, top, left, color, fontSize, opacity, zIndex, isBold);
            if (toolTip != "")
                ToolTipService.SetToolTip(xT, toolTip);
            xT.Width = width;
            xT.MaxWidth = width;
            xT.TextAlignment = align;
            xT.TextWrapping = TextWrapping.Wrap;
            LayoutRoot.Children.Add(xT);
            nameLabelList_root.Add(xName);
        }

        private void addRotateTextBlock(string xName, string textStr, string toolTip, double top, double left, String color, int fontSize, int opacity, int angel, int zIndex, bool isBold)
        {
            TextBlock xT = getTextBlock(xName, textStr, top, left, color, fontSize, opacity, zIndex, isBold);

            if (toolTip != "")
            {
                ToolTipService.SetToolTip(xT, toolTip);
            }
            RotateTransform rotation = new RotateTransform();
            rotation.Angle = angel;
            xT.RenderTransform = rotation;
            LayoutRoot.Children.Add(xT);
            nameLabelList_root.Add(xName);
        }

        /// <summary>
        /// Half a pixel is added to each end so a one-pixel stroke falls on pixel centers and
        /// renders sharp.
        /// </summary>
        private void addLine(string xName, double X1, double Y1, double X2, double Y2, String stroke, int thickness, int opacity)
        {
            Line xL = new Line();
            xL.SetValue(Line.NameProperty, xName);
            xL.X1 = X1 + 0.5;
            xL.Y1 = Y1 + 0.5;
            xL.X2 = X2 + 0.5;
            xL.Y2 = Y2 + 0.5;
            xL.Stroke = new SolidColorBrush(argbToColor(stringToArgbString(stroke)));
            xL.StrokeThickness = thickness;
            xL.Opacity = opacity;
            LayoutRoot.Children.Add(xL);
            nameLabelList_root.Add(xName);
        }

        /// <summary>
        /// A single dash value makes dashes and gaps equal, measured in stroke thicknesses; draw
        /// passes 2.
        /// </summary>
        private void addDashLine(string xName, double X1, double Y1, double X2, double Y2, String stroke, double strokeDashArr, double thickness, int zIndex, int opacity)
        {
            Line xL = new Line();
            xL.SetValue(Line.NameProperty, xName);
            xL.X1 = X1 + 0.5;
            xL.Y1 = Y1 + 0.5;
            xL.X2 = X2 + 0.5;
            xL.Y2 = Y2 + 0.5;
            xL.Stroke = new SolidColorBrush(argbToColor(stringToArgbString(stroke)));
            DoubleCollection disArr = new DoubleCollection();
            disArr.Add(strokeDashArr);
            xL.StrokeDashArray = disArr;
            xL.StrokeThickness = thickness;
            xL.Opacity = opacity;
            xL.SetValue(Canvas.ZIndexProperty, zIndex);
            LayoutRoot.Children.Add(xL);
            nameLabelList_root.Add(xName);
        }

        private void addSimpleRectangle(string xName, double top, double left, double width, double height, String color)
        {
            Rectangle xR = getRectangle(xName, top, left, width, height);
            xR.Fill = new SolidColorBrush(argbToColor(stringToArgbString(color)));
            LayoutRoot.Children.Add(xR);
            nameLabelList_root.Add(xName);
        }

        /// <summary>
        /// Queues a DoubleAnimation on the shared storyboard for the element with the given name;
        /// nothing moves until LayoutAnimation.Begin. The property string is wrapped to form a path
        /// such as "(Line.X2)", and the target must be in LayoutRoot's name scope when the
        /// storyboard begins.
        /// </summary>
        private void bandAnimation(string target, double form, double to, string property, double begin, double duration)
        {
            DoubleAnimation xAni = new DoubleAnimation();
            xAni.SetValue(Storyboard.TargetNameProperty, target);//设置动画=组件名
            xAni.From = form;//动画起始值
            xAni.To = to;//动画结束值
            xAni.SetValue(Storyboard.TargetPropertyProperty, new PropertyPath("(" + property + ")"));
            xAni.BeginTime = TimeSpan.FromSeconds(begin);//动画开始时间
            xAni.Duration = new Duration(TimeSpan.FromSeconds(duration));
            LayoutAnimation.Children.Add(xAni);
            aniLabelList.Add(xAni);
        }

        private string getLimitTitle(string oldTitle, int len)
        {
            string limitTitleStr = "";
            // English titles are cut to len characters plus "...", and Japanese ones to half as
            // many. Any other language value is cut as English. With len 12, a 15-character
            // English title keeps its first 12 characters.
            if (currentLanguage != "ja")
            {
                if (oldTitle.Length <= len) limitTitleStr = oldTitle;
                else
                {
                    limitTitleStr = oldTitle.Substring(0, len) + "...";
                }
            }
            // For "ja" the limit is halved by integer division, so len 12 allows 6 characters, and
            // a 7-character title becomes its first 6 plus "...".
            if (currentLanguage == "ja")
            {
                if (oldTitle.Length <= len / 2) limitTitleStr = oldTitle;
                else
                {
                    limitTitleStr = oldTitle.Substring(0, len / 2) + "...";
                }
            }
            return limitTitleStr;
        }

        /// <summary>
        /// Opens the color picker at the click point for the clicked legend swatch. The index after
        /// "colorPanel_" (11 characters) is kept in RecIndexChangingColor for ColorOkButton_Click.
        /// The swatch's current color is shown in NewColor and kept as the pending color, so OK
        /// without a drag leaves it unchanged.
        /// </summary>
        private void colorPanelClick(object sender, MouseButtonEventArgs e)
        {
            Rectangle recSelf = (Rectangle)sender;
            int index = Int32.Parse(recSelf.Name.Substring(11, recSelf.Name.Length - 11));


            RecIndexChangingColor = index;
            int i = index % 3;
            double evePanelMouseX = e.GetPosition(LayoutRoot).X;
            double evePanelMouseY = e.GetPosition(LayoutRoot).Y;

            ColorPickerCanvas.Visibility = Visibility.Visible;
            ColorPickerCanvas.SetValue(Canvas.TopProperty, evePanelMouseY);
            ColorPickerCanvas.SetValue(Canvas.LeftProperty, evePanelMouseX);

            // The high z-index keeps the picker above the chart elements, whose z-indices go up to
            // 100.
            ColorPickerCanvas.SetValue(Canvas.ZIndexProperty, 9000);

            // The hue marker stays hidden until the user presses on the board.
            Picker.Visibility = Visibility.Collapsed;

            NewColor.Background = new SolidColorBrush(rgbToColor(colorData[index % 15]));
            colorAbortToChange = colorData[index % 15];
        }

        private void colorPanelOver(object sender, MouseEventArgs e)
        {
            Rectangle recSelf = (Rectangle)sender;
            recSelf.Cursor = Cursors.Hand;
            recSelf.StrokeThickness = 1;
            recSelf.Stroke = new SolidColorBrush(Colors.Black);
        }

        private void colorPanelOut(object sender, MouseEventArgs e)
        {
            Rectangle recSelf = (Rectangle)sender;
            recSelf.StrokeThickness = 0;
        }

        /// <summary>
        /// The panel helpers add to the given canvas but record names in nameLabelList_panel. Those
        /// names are looked up later on LayoutRoot, and drawTopList passes LayoutRoot as the
        /// canvas.
        /// </summary>
        private Rectangle addPanelRectangle(string xName, double top, double left, double width, double height, double radiusX, double radiusY, double opacity, String color, Canvas canvas)
        {
            Rectangle xR = getRectangle(xName, top, left, width, height);
            xR.Fill = new SolidColorBrush(argbToColor(stringToArgbString(color)));
            xR.RadiusX = radiusX;
            xR.RadiusY = radiusY;
            xR.Opacity = opacity;
            canvas.Children.Add(xR);
            nameLabelList_panel.Add(xName);
            return xR;
        }

        private void addPanelText(string xName, string textStr, string toolTip, double top, double left, String color, int fontSize, int opacity, int zIndex, double width, TextAlignment align, Canvas canvas)
        {
            TextBlock xT = getTextBlock(xName, textStr, top, left, color, fontSize, opacity, zIndex, false);
            xT.Width = width;
            xT.MaxWidth = width;
            xT.TextAlignment = align;
            xT.TextWrapping = TextWrapping.Wrap;
            // The full title goes in the tooltip, while getLimitTitle may shorten the shown text.
            ToolTipService.SetToolTip(xT, toolTip);
            canvas.Children.Add(xT);
            nameLabelList_panel.Add(xName);
        }

        /// <summary>
        /// Palette entry for a legend index, wrapping every 15: index 16 gives entry 1, the same
        /// color draw uses for series 16.
        /// </summary>
        private string getColor(int index)
        {
            int temp = index;
            if (index > 14)
            {
                temp = index % 15;
            }
            return colorData[temp];
        }

               
        
        /// <summary>
        /// Returns the legend titles held in topLabel; setColorLabel below replaces them, as
        /// setTopLabel does.
        /// </summary>
        [ScriptableMember]
        public string getColorLabel()
        {
            return topLabel;
        }

        [ScriptableMember]
        public string getColorData()
        {
            return colorUsedData;
        }
        [ScriptableMember]
        public void setColorLabel(string data)
        {
            topLabel = data;
        }


        #region ColorPicker

        /// <summary>
        /// Hue, saturation and lightness during a drag, copied into _hsl when the button is
        /// released; lightness stays 0.5 throughout.
        /// </summary>
        private double[] _tempHsl = new double[] { 0, 0, 0.5 };
        /// <summary>
        /// Pending palette color in #RRGGBB form, written into colorData when OK is clicked.
        /// </summary>
        private String colorAbortToChange;

        bool _isBoardMouseDown = false;
        bool _isGradientMouseDown = false;

        /// <summary>
        /// While the board is pressed, the pointer's x across the board becomes hue 0–359, clamped
        /// at the edges, so halfway across gives hue 179.5. The vertical term is fixed at 0, so
        /// saturation is always 1 and the pointer's height only moves the marker.
        /// </summary>
        private void RootVisual_MouseMove(object sender, MouseEventArgs e)
        {
            if (_isBoardMouseDown)
            {
                double boardWidth = ColorBoard.ActualWidth;
                double boardHeight = ColorBoard.ActualHeight;
                double evePanelMouseX = e.GetPosition(ColorBoard).X;
                double evePanelMouseY = 0;

                double leftScale = evePanelMouseX / boardWidth;
                leftScale = Math.Min(1, Math.Max(0, leftScale));

                double topScale = 1 - evePanelMouseY / boardHeight;
                topScale = Math.Min(1, Math.Max(0, topScale));

                Picker.SetValue(Rectangle.VisibilityProperty, Visibility.Visible);
                Picker.SetValue(Canvas.LeftProperty, leftScale * boardWidth);
                Picker.SetValue(Canvas.TopProperty, e.GetPosition(ColorBoard).Y / boardHeight * boardHeight);

                _tempHsl[0] = leftScale * 359;
                _tempHsl[1] = topScale;

                showColor(_hsl, _tempHsl);
            }
        }

        /// <summary>
        /// Release ends the drag and commits the dragged color into _hsl.
        /// </summary>
        private void Picker_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            _isBoardMouseDown = false;
            _isGradientMouseDown = false;
            _tempHsl.CopyTo(_hsl, 0);
            showColor(_hsl, _hsl);
        }

        /// <summary>
        /// The press handler calls the move handler at once, so a plain click already picks a
        /// color.
        /// </summary>
        private void Picker_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _isBoardMouseDown = true;
            RootVisual_MouseMove(sender, e);
        }

        private void Gradient_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _isGradientMouseDown = true;
            RootVisual_MouseMove(sender, e);
        }

        /// <summary>
        /// Converts hsl2 into a brush for NewColor and into the pending #RRGGBB string. The byte
        /// cast truncates, so a gray at lightness 0.5 gives 127 per channel.
        /// </summary>
        private void showColor(double[] hsl1, double[] hsl2)
        {
            double[] rgb1 = hslToRgb(hsl1[0], hsl1[1], hsl1[2]);
            double[] rgb2 = hslToRgb(hsl2[0], hsl2[1], hsl2[2]);
            NewColor.Background = new SolidColorBrush(Color.FromArgb(255, (byte)rgb2[0], (byte)rgb2[1], (byte)rgb2[2]));
            colorAbortToChange = ArgbStringToString(Color.FromArgb(255, (byte)rgb2[0], (byte)rgb2[1], (byte)rgb2[2]).ToString());
        }

        /// <summary>
        /// Converts hue in degrees, saturation and lightness (0–1) to RGB scaled to 0–255. Here p
        /// is the upper channel level and q the lower, and toRgb places each channel between them
        /// by hue, with red shifted by +120 and blue by -120. Hue 0, S 1, L 0.5 gives p 1 and q 0,
        /// so red 255, green 0 and blue 0.
        /// </summary>
        double[] hslToRgb(double H, double S, double L)
        {
            double[] rgb = new double[3];
            double q = 0;
            double p = 0;

            if (L <= 0.5)
            {
                p = L * (1 + S);
            }
            else
            {
                p = L + S - L * S;
            }
            q = 2 * L - p;

            if (S == 0)
            {
                rgb[0] = L;
                rgb[1] = L;
                rgb[2] = L;
            }
            else
            {
                rgb[0] = toRgb(q, p, H + 120);
                rgb[1] = toRgb(q, p, H);
                rgb[2] = toRgb(q, p, H - 120);
            }

            rgb[0] = rgb[0] * 255;
            rgb[1] = rgb[1] * 255;
            rgb[2] = rgb[2] * 255;

            return rgb;
        }

        /// <summary>
        /// Piecewise ramp over one turn of hue: it rises from q1 to q2 over 0–60, holds q2 up to
        /// 180, falls back to q1 by 240 and stays there. One wrap covers the hues -120 to 479 that
        /// hslToRgb passes for hues 0–359.
        /// </summary>
        double toRgb(double q1, double q2, double hue)
        {

            if (hue > 360) hue -= 360;
            if (hue < 0) hue += 360;
            if (hue < 60) return q1 + (q2 - q1) * hue / 60;
            if (hue < 180) return q2;
            if (hue < 240) return q1 + (q2 - q1) * (240 - hue) / 60;
            return q1;
        }


        #endregion

        /// <summary>
        /// Legend index whose color the picker is editing, reduced modulo 15 when the palette is
        /// written.
        /// </summary>
        int RecIndexChangingColor = 0;

        /// <summary>
        /// Closes the picker, stores the pending color in the palette slot of the chosen legend
        /// entry, and redraws so each series using that slot takes the new color.
        /// </summary>
        private void ColorOkButton_Click(object sender, RoutedEventArgs e)
        {
            ColorPickerCanvas.Visibility = Visibility.Collapsed;
            colorData[RecIndexChangingColor % 15] = colorAbortToChange;           
            clearChart();
            draw();
        }

        /// <summary>
        /// The image source is a relative URI under Image/, and the image is tracked in
        /// nameLabelList_root like the other chart elements.
        /// </summary>
        private Image addImage(string xName, String imageUrl, double top, double left, double height, double width, int zIndex)
        {
            Image d = new Image();
            d.SetValue(Image.NameProperty, xName);
            d.Source = new BitmapImage(new Uri("Image/" + imageUrl, UriKind.Relative));
            d.Height = height;
            d.Width = width;
            d.SetValue(Canvas.TopProperty, top);
            d.SetValue(Canvas.LeftProperty, left);
            d.SetValue(Canvas.ZIndexProperty, zIndex);
            LayoutRoot.Children.Add(d);
            nameLabelList_root.Add(xName);
            return d;
        }

        /// <summary>
        /// The paging arrows swap to their _over image with a hand cursor on hover, and back to
        /// _out on leave.
        /// </summary>
        private void downBtuOver(object sender, MouseEventArgs e)
        {
            Image img = (Image)sender;
            img.Cursor = Cursors.Hand;
            img.Source = new BitmapImage(new Uri("Image/downBtu_over.png", UriKind.Relative));
        }

        private void downBtuOut(object sender, MouseEventArgs e)
        {
            Image img = (Image)sender;
            img.Source = new BitmapImage(new Uri("Image/downBtu_out.png", UriKind.Relative));
        }
        private void upBtuOver(object sender, MouseEventArgs e)
        {
            Image img = (Image)sender;
            img.Cursor = Cursors.Hand;
            img.Source = new BitmapImage(new Uri("Image/upBtu_over.png", UriKind.Relative));
        }

        private void upBtuOut(object sender, MouseEventArgs e)
        {
            Image img = (Image)sender;
            img.Source = new BitmapImage(new Uri("Image/upBtu_out.png", UriKind.Relative));
        }

        /// <summary>
        /// drawTopList ignores pages out of range, so clicking past the first or last page does
        /// nothing.
        /// </summary>
        private void downBtuClick(object sender, MouseButtonEventArgs e)
        {
            drawTopList(cuTopListPageNo + 1);
        }

        private void upBtuClick(object sender, MouseButtonEventArgs e)
        {
            drawTopList(cuTopListPageNo - 1);
        }

        /// <summary>
        /// Names of the legend items on the current page, removed when another page is drawn.
        /// </summary>
        List<string> topListNames = new List<string>();
        /// <summary>
        /// Shows one legend page of up to nine titles, in three columns 110 px apart and rows 15 px
        /// apart. An empty topLabel still splits into one empty title, giving one page.
        /// </summary>
        private void drawTopList(int pageNo)
        {            
            string[] topListTitles = topLabel.Split(',');
            //1, 2, 3, 4, 5, 6, 7, 8, 9,共9个
            //1, 2, 3, 4, 5, 6, 7, 8, 共8个
            int pageNos = (int)(Math.Ceiling(topListTitles.Length / 9D));
            // pageNos rounds up, so 9 titles give 1 page and 10 give 2. A page outside 1..pageNos
            // leaves the legend as it is.
            if (pageNo > pageNos || pageNo < 1)
            {
                return;
            }
            cuTopListPageNo = pageNo;
            //移除前一个页面的数据 
            for (int i = 0; i < topListNames.Count; i++)
            {
                LayoutRoot.Children.Remove((UIElement)LayoutRoot.FindName(topListNames[i]));
            }
            topListNames = new List<string>();
            int rowCount = 0;
            // With 20 titles, page 2 covers indices 9–17, and page 3 is clamped to 18–19.
            int start = (pageNo - 1) * 9;
            int end = start + 8;
            end = end > topListTitles.Length - 1 ? topListTitles.Length - 1 : end;
            start = start < 0 ? 0 : start;
            colorUsedData = "";
            for (int i = start; i < end + 1; i++)
            {
                int xPosition = 0;//纵轴位置偏移量
                int temp = i;
                // Because start is a multiple of 9, each page begins in column 0, and every later
                // multiple of 3 opens a new row.
                if (i % 3 == 0 && i != start)//3的倍数换行
                {
                    rowCount++;
                }
                xPosition = rowCount * 15;
                temp = i % 3;//获取当前的横向排序
                Rectangle colorRec = addPanelRectangle("colorPanel_" + i, 45 + xPosition, 93 + 110 * temp, 12, 12, 3, 3, 0, getColor(i), LayoutRoot);
                addPanelText("colorText_" + i, getLimitTitle(topListTitles[i], 12), topListTitles[i], 45 + xPosition, 108 + 110 * temp, getColor(i), 10, 0, 100, 80, TextAlignment.Left, LayoutRoot);
                
                // colorUsedData lists the colors of this page's entries only, separated by commas
                // with none after the last.
                colorUsedData += getColor(i);
                if (i != end)
                {
                    colorUsedData += ",";
                }
                
                // The panel helpers create these items with opacity 0; here they are shown at once
                // instead of being animated.
                colorRec.Opacity = 1;
                ((TextBlock)LayoutRoot.FindName("colorText_" + i)).Opacity = 1;

                colorRec.MouseEnter += new MouseEventHandler(colorPanelOver);
                colorRec.MouseLeave += new MouseEventHandler(colorPanelOut);
                colorRec.MouseLeftButtonUp += new MouseButtonEventHandler(colorPanelClick);

                topListNames.Add("colorPanel_" + i);
                topListNames.Add("colorText_" + i);
            }

            //设置右侧的控制块
            downBtu.Source = new BitmapImage(new Uri("Image/downBtu_out.png", UriKind.Relative));
            // Down is shown while titles remain after this page, and up while earlier pages exist;
            // both images are reset to their _out state.
            downBtu.Visibility = end < topListTitles.Length - 1 ? Visibility.Visible : Visibility.Collapsed;
            upBtu.Source = new BitmapImage(new Uri("Image/upBtu_out.png", UriKind.Relative));
            upBtu.Visibility = start > 0 ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
