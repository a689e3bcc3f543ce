/*
 * Draws an animated bar or line chart in a Silverlight control from delimited strings that browser
 * script supplies through scriptable setters. The host sets data, labels, titles and paging
 * fields, then calls draw. draw clears the previous chart, parses the data, picks a y-axis step,
 * works out which slice of points the current page shows, and builds shapes, text and
 * DoubleAnimations. The animations go into the shared LayoutAnimation storyboard, which draw
 * starts at the end. Each element the add helpers create is recorded by name in one of three lists
 * so clearChart can remove it before the next draw, and mouse handlers change fields, redraw and
 * report clicks back to script through three scriptable events.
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

namespace QuabeVel
{
    public partial class Page : UserControl
    {
        /// <summary>
        /// The storyboard of the page's resources, under its key (WPF makes no field of a resource's name).
        /// </summary>
        private Storyboard LayoutAnimation
        {
            // Every access returns the one storyboard held in LayoutRoot's resources, so
            // bandAnimation, clearChart and draw all work on the same instance: animations are
            // added during draw, started once at its end, and removed again by clearChart.
            get { return (Storyboard)LayoutRoot.Resources["LayoutAnimation"]; }
        }

        //Page constructor
        public Page()
        {
            // Builds the XAML tree first, so named elements such as LayoutRoot, mainCanvas,
            // colorArea, redLine and the slider parts exist before script can reach any scriptable
            // member.
            InitializeComponent();

            // Exposes every ScriptableMember method and event of this control to browser script
            // under the given key. From here on, script can set fields and call draw or clearChart
            // directly.
            HtmlPage.RegisterScriptableObject("MELLATRASrc", this);
        }

        //initial origin
        int originX = 55;
        /// <summary>
        /// Pixel origin of the axes in LayoutRoot coordinates. y grows downward, so a value v is
        /// drawn at originY minus v times the pixels per unit, and a larger value sits higher.
        /// </summary>
        int originY = 300;

        //initial chart area size
        int xLength = 510;
        /// <summary>
        /// Plot height that draw divides into ySize sections. The plot width xLength is reset to
        /// 510 on each draw and may be widened by the narrow-bar branch.
        /// </summary>
        int yLength = 210;

        /// <summary>
        /// Pixels per y section, recomputed in draw as yLength / ySize with integer division. For
        /// example, 210 / 4 = 52, so four sections cover 208 pixels and the top tick sits at 300 -
        /// 208 = 92.
        /// </summary>
        int yDiv = 52;
        /// <summary>
        /// Left padding inside the plot before the first category slot. Slot width is always
        /// (xLength - leftDiv - rightDiv - n * eachGap) / n, where n is pageSize.
        /// </summary>
        int leftDiv = 15;
        int rightDiv = 15;
        /// <summary>
        /// Gap added after each category slot. Slot k therefore starts at leftDiv + k * (slotWidth
        /// + eachGap) from the origin.
        /// </summary>
        int eachGap = 15;

        /// <summary>
        /// Value covered by one y section, chosen by getEachYSize. Pixels per unit are then yDiv /
        /// eachYSize, for example 52 / 10 = 5.2.
        /// </summary>
        double eachYSize = 1;

        /// <summary>
        /// Zero means no red line. Any other value shows the XAML redLine at that height and also
        /// raises the axis maximum in getMaxCount, so the line always fits on the scale.
        /// </summary>
        double redLineHeight = 0;
        //chart type variable
        string chartType = "Bar";

        /// <summary>
        /// Number of y sections. It must be at least 1, because draw divides yLength by it.
        /// </summary>
        int ySize = 4;
        /// <summary>
        /// Points shown per page. It must be at least 1, because draw divides by it both for the
        /// page count and for slot widths.
        /// </summary>
        int pageSize = 1;
        /// <summary>
        /// In "front" mode draw recomputes this from the data length. In any other mode it stays as
        /// the host set it.
        /// </summary>
        int totalPage = 1;
        /// <summary>
        /// One-based page number. draw clamps it down to totalPage in front mode, and the paging
        /// buttons move it.
        /// </summary>
        int currentPage = 1;

        /// <summary>
        /// Lower bound for eachYSize, applied after the step table in getEachYSize.
        /// </summary>
        double minYScale = 0.2;

        /// <summary>
        /// Compared to "front" exactly. In front mode draw slices pages out of the full data
        /// itself. In any other mode it draws from index 0, and the paging clicks report the new
        /// page so the host can supply that page's data.
        /// </summary>
        String pageType = "front";

        /// <summary>
        /// Groups are separated by '|' and values by ','. A value of -1 marks a missing point that
        /// gets no bar or dot.
        /// </summary>
        string dataList = "";
        string colorLabel = "";
        /// <summary>
        /// Rebuilt on every draw as one palette colour per group, each followed by a comma.
        /// getColorData strips the final comma.
        /// </summary>
        string colorUsedData = "";
        string bottomLabel = "";
        /// <summary>
        /// Output of draw: the bottom labels of the points on the current page, joined by commas.
        /// </summary>
        string currentBottomLabel = "";
        /// <summary>
        /// Output of draw: the current page's values, with groups joined by '|' and values by ','.
        /// This mirrors the input format of dataList.
        /// </summary>
        string currentPageData = "";

        /// <summary>
        /// Only "en" and "ja" set slider and tooltip texts. getLimitTitle halves the length limit
        /// only for "ja".
        /// </summary>
        string currentLanguage = "en";

        /// <summary>
        /// When true, front-mode pages are aligned to the end of the data, so the last page is
        /// always full and the first page holds the remainder.
        /// </summary>
        bool currentViewFlag = false;
        /// <summary>
        /// One-shot request, armed by setCurrentViewFlag(true). The next front-mode draw jumps to
        /// the last page and then clears it.
        /// </summary>
        bool tempCurrentViewFlag = false;
        bool displaySlider = false;
        bool displayAveLine = false;

        /// <summary>
        /// Selects the 3-stop or the 5-stop slider. Other values show neither.
        /// </summary>
        int sliderPoint = 3;

        /// <summary>
        /// Names of elements added directly to LayoutRoot. clearChart looks each one up and removes
        /// it, and clears this list, so the same names can be reused on the next draw.
        /// </summary>
        List<string> nameLabelList_root = new List<string>();
        /// <summary>
        /// Names of elements added to mainCanvas, the scrollable canvas used by the wide bar
        /// layout.
        /// </summary>
        List<string> nameLabelList_main = new List<string>();
        /// <summary>
        /// Names of elements added by addPanelRectangle and addPanelText. That covers the legend
        /// swatches and texts in colorArea and the colour-picker blocks.
        /// </summary>
        List<string> nameLabelList_panel = new List<string>();
        /// <summary>
        /// Every DoubleAnimation that bandAnimation added to LayoutAnimation. clearChart removes
        /// exactly these, so any animations defined in the XAML stay in place.
        /// </summary>
        List<DoubleAnimation> aniLabelList = new List<DoubleAnimation>();

        /// <summary>
        /// Working palette of 15 group colours. changeColorData overwrites entries, and getColor
        /// wraps indexes past 14 with modulo 15.
        /// </summary>
        string[] colorData = { "#1d69cf", "#f49603", "#0a8800", "#d11919", "#7300ba", "#009897", "#3f5501", "#f03800", "#ff0000", "#262626", "#081a3e", "#2d1c8e", "#6a1342", "#b35e20", "#0f3a62" };
        /// <summary>
        /// Three colours per group, separated by commas. Entry 0 is the light start of bar and
        /// swatch gradients, and entry 2 equals the matching colorData colour. changeColorData
        /// overwrites entries here too.
        /// </summary>
        string[] gradientColorData = { "#7dcffe,#073BFF,#1d69cf", "#ffeb07,#FD9A1A,#f49603", "#53eb00,#15B529,#0a8800", "#fe7e7e,#069FDD,#d11919", "#e384ff,#F81010,#7300ba", "#35ffcd,#32BEB8,#009897", "#d0ff2e,#8B20C8,#3f5501", "#ffc160,#BC1C1D,#f03800", "#ffb4b4,#0B7F84,#ff0000", "#bebebe,#FE6A10,#262626", "#74b7ff,#C35C12,#081a3e", "#9c8cff,#4B600A,#2d1c8e", "#ff72f0,#225481,#6a1342", "#ffe6b5,#5F5F5F,#b35e20", "#abd8ff,#3D2998,#0f3a62" };

        /* Set language, options: en, ja*/
        [ScriptableMember]
        public void setLanguage(string language)
        {
            // Stored only. It takes effect on the next draw, for slider titles, paging tooltips
            // and label truncation.
            currentLanguage = language;
        }

        /* Set top title, String*/
        [ScriptableMember]
        public void setTopTitle(String topTitle)
        {
            // The "this." is needed because the parameter has the same name as the XAML TextBlock
            // it updates.
            this.topTitle.Text = topTitle;
        }

        /* Get top title */
        [ScriptableMember]
        public String getTopTitle()
        {
            return this.topTitle.Text;
        }


        /* Set left title, String*/
        [ScriptableMember]
        public void setLeftTitle(string leftTitle)
        {
            this.leftTitle.Text = leftTitle;
        }

        /* Get left title */
        [ScriptableMember]
        public String getLeftTitle()
        {
            return this.leftTitle.Text;
        }

        /* Set bottom title, String*/
        [ScriptableMember]
        public void setBottomTitle(string bottomTitle)
        {
            this.bottomTitle.Text = bottomTitle;
        }

        /* Get bottom title */
        [ScriptableMember]
        public String getBottomTitle()
        {
            return this.bottomTitle.Text;
        }

        /* Set y size, number of sections on the y axis*/
        [ScriptableMember]
        public void setYSize(int size)
        {
            // Stored only, and used on the next draw. A value of 0 makes the integer division in
            // draw throw.
            ySize = size;
        }

        /* Get y size */
        [ScriptableMember]
        public int getYSize()
        {
            return ySize;
        }

        /* Set char type, options: Bar, Line*/
        [ScriptableMember]
        public void setChartType(string type)
        {
            // draw compares this to "Bar" exactly. Any other value, including "Line", draws the
            // line chart.
            chartType = type;
        }

        /* Get char type */
        [ScriptableMember]
        public string getChartType()
        {
            return chartType;
        }

        /* Set page size, number*/
        [ScriptableMember]
        public void setPageSize(int size)
        {
            // Must be 1 or more. draw divides by it for both the page count and the slot width.
            pageSize = size;
        }

        /* Get page size */
        [ScriptableMember]
        public int getPageSize()
        {
            return pageSize;
        }

        /* Set total page, number */
        [ScriptableMember]
        public void setTotalPage(int size)
        {
            // Used as given only when pageType is not "front". In front mode draw overwrites it
            // from the data length.
            totalPage = size;
        }

        /* Get total page */
        [ScriptableMember]
        public int getTotalPage()
        {
            return totalPage;
        }

        /* Set current page, number */
        [ScriptableMember]
        public void setCurrentPage(int size)
        {
            // One-based. It is not validated here. In front mode draw only clamps values above
            // totalPage.
            currentPage = size;
        }

        /* Get current page */
        [ScriptableMember]
        public int getCurrentPage()
        {
            return currentPage;
        }

        /* Set page type, options: front, back, front is default*/
        [ScriptableMember]
        public void setPageType(String type)
        {
            // Only "front" changes how draw slices data. Any other value, such as "back", draws
            // the whole data as one page and makes the paging clicks raise
            // cs_pageEvent_callHandler.
            pageType = type;
        }

        /* Get page type*/
        [ScriptableMember]
        public String getPageType()
        {
            return pageType;
        }

        /* Set data list, form one: data1|data2, data1&data2 are string which num splitted by ,. for example, group num2: '1,20,3,5|10,5,6,7'*/
        [ScriptableMember]
        public void setDataList(String data)
        {
            // Values are parsed with the invariant culture, so "1.5" is one and a half. An empty
            // entry such as "1,,2" makes draw throw, and an empty string is drawn as a single
            // missing point.
            dataList = data;
        }

        /* Get data list which chart draws*/
        [ScriptableMember]
        public String getDataList()
        {
            return dataList;
        }

        /* Set color label, form: color1,color2.*/
        [ScriptableMember]
        public void setColorLabel(string data)
        {
            // Split on ',' by draw, with one legend swatch per entry. More than six entries add
            // the legend scroll buttons.
            colorLabel = data;
        }

        /* Get color label*/
        [ScriptableMember]
        public String getColorLabel()
        {
            return colorLabel;
        }

        /// <summary>
        /// Valid only after draw has run once. Before that colorUsedData is empty, and Substring
        /// with length -1 throws.
        /// </summary>
        [ScriptableMember]
        public String getColorData()
        {
            return colorUsedData.Substring(0, colorUsedData.Length - 1);
        }

        /* Set bottomLabel, form: bottom1,bottom2*/
        [ScriptableMember]
        public void setBottomLabel(string data)
        {
            // Needs an entry for every point index a page can show, because draw reads it at the
            // point's position in the full data, not its position on the page.
            bottomLabel = data;
        }

        /* Get bottomLabel*/
        [ScriptableMember]
        public String getBottomLabel()
        {
            return bottomLabel;
        }

        /* Get current bottomLabel*/
        [ScriptableMember]
        public String getCurrentBottomLabel()
        {
            // Filled by the last draw, so it changes after each draw and each paging click.
            return currentBottomLabel;
        }

        /* Get current page data*/
        [ScriptableMember]
        public String getCurrentPageData()
        {
            // Filled by the last draw. Groups are joined by '|', and values use double's default
            // string form in the current culture.
            return currentPageData;
        }


        /* Set red line, form: redHeight*/
        [ScriptableMember]
        public void setRedLine(double redHeight)
        {
            // A nonzero height also becomes a candidate for the axis maximum in getMaxCount. Zero
            // hides the line on the next draw.
            redLineHeight = redHeight;
        }

        /* Set average line display or not, options: 'true', 'false'*/
        [ScriptableMember]
        public void setDisplayAveLine(bool boolFlag)
        {
            // The average uses every valid point of each group, not just the points on the current
            // page.
            displayAveLine = boolFlag;
        }

        /* Set the min scale in Y-Axis, default is 0.2*/
        [ScriptableMember]
        public void setMinYScale(double minYScale)
        {
            // The "this." separates the field from the parameter of the same name.
            this.minYScale = minYScale;
        }

        /// <summary>
        /// Setting true also arms the one-shot jump to the last page. Setting false leaves any
        /// pending jump armed, but draw only uses it while the flag is true.
        /// </summary>
        [ScriptableMember]
        public void setCurrentViewFlag(bool boolFlag)
        {
            currentViewFlag = boolFlag;
            if (boolFlag)
                tempCurrentViewFlag = true;
        }

        /// <summary>
        /// point should be 3 or 5 to match the slider variants in draw. Nothing hides a slider
        /// again once it has been shown.
        /// </summary>
        [ScriptableMember]
        public void setDisplaySlider(bool boolFlag, int point)
        {
            displaySlider = boolFlag;
            sliderPoint = point;
        }
        /// <summary>
        /// Rebuilds the whole chart from the current fields, and may update currentPage, totalPage,
        /// colorUsedData, currentBottomLabel and currentPageData. Script calls it after setting
        /// data, and the paging, legend and colour-picker handlers call it again to redraw.
        /// </summary>
        [ScriptableMember]
        public void draw()
        {
            // Must come first. The element and animation names below repeat on every draw (for
            // example "rec_0_0"), so the previous elements and animations have to be gone before
            // new ones are added.
            clearChart();

            // Integer division: with ySize 4, 210 / 4 = 52, and the axis ticks sit 52 pixels
            // apart.
            yDiv = yLength / ySize;

            int i, j, k;

            // An empty string becomes "-1", one missing point. That keeps groupData[0] non-empty
            // for the paging arithmetic and avoids parsing an empty string.
            if (dataList == "")
            {
                dataList = "-1";
            }

            //Get Group array from data string
            string[] groupDataList = dataList.Split('|');
            // An empty bottomLabel yields one empty entry, so its Length is never 0.
            string[] arr_BottomLabel = bottomLabel.Split(',');
            // An empty colorLabel also yields one entry. That is why the legend loop below also
            // checks colorLabel != "".
            string[] arr_ColorLabel = colorLabel.Split(',');

            //Get each group data from GroupDataList from data string
            int groupNum = groupDataList.Length;

            // The total count in eatch column
            List<List<double>> groupData = new List<List<double>>();

            //data convert to list
            for (i = 0; i < groupNum; ++i)
            {
                // A non-numeric entry throws here. clearChart has already run by then, so the
                // chart stays empty.
                List<double> tempList = stringToDoubleList(groupDataList[i]);
                groupData.Add(tempList);
            }

            double tempMaxY = 0;

            // Records one palette colour per group, for getColorData.
            colorUsedData = "";
            for (i = 0; i < groupNum; ++i)
            {
                colorUsedData += getColor(i) + ",";
                //Get Max count

                double maxCount = getMaxCount(groupData[i]);
                // The maximum starts at 0 and runs across all groups, with the red line included
                // by getMaxCount. If every value is 0 or negative, the axis starts from a maximum
                // of 0.
                if (maxCount > tempMaxY)
                {
                    tempMaxY = maxCount;
                }
            }

            // Worked example: a maximum of 37 with ySize 4 gives 9.25, getEachYSize turns that
            // into 10, and the axis reads 10, 20, 30, 40.
            double tempSize = tempMaxY / ySize;
            eachYSize = getEachYSize(tempSize);

            //if front style, the total page number need to cut
            if (pageType == "front")
            {
                // Only the first group's length decides the page count. For example, 23 points
                // with pageSize 10 gives ceiling 2.3 = 3 pages.
                double tempTotalPage = groupData[0].Count;
                double tempPage = pageSize;
                double resule = Math.Ceiling(tempTotalPage / tempPage);
                totalPage = Convert.ToInt16(resule);
            }     

            //Loop through cpl
            int startPointIndex = 0;
            // startPointIndex is the data index of the first point on the page. startPointIndex2
            // stays 0 except in current-view mode, where it counts points back from the end and
            // only serves as a second stop condition in the loops below.
            int startPointIndex2 = 0;
            //if cpl is from front(viewpoint)
            if (pageType == "front")
            {
                if (!currentViewFlag)
                {
                    // Asking for a page past the last clamps to the last page. For example, page 5
                    // of 3 with pageSize 10 starts at index 20 and sets currentPage to 3.
                    if (currentPage > totalPage && totalPage != 0)
                    {
                        startPointIndex = (totalPage - 1) * pageSize;
                        currentPage = totalPage;
                    }
                    else
                    {
                        // Page p starts at (p - 1) * pageSize, so page 2 of size 10 starts at
                        // index 10.
                        startPointIndex = (currentPage - 1) * pageSize;
                    }
                }
                else
                {
                    // Consumes the one-shot request from setCurrentViewFlag(true), so only the
                    // first draw afterwards jumps to the last page.
                    if (tempCurrentViewFlag)
                    {
                        currentPage = totalPage;
                        tempCurrentViewFlag = false;
                    }
                    // Pages are counted back from the end. Trace with 23 points, size 10 and 3
                    // pages: page 3 gives 23 - 10 = 13 (points 13 to 22), page 2 gives 3 (points 3
                    // to 12), and page 1 gives -7, clamped to 0.
                    startPointIndex = groupData[0].Count - (totalPage - currentPage + 1) * pageSize;
                    if (startPointIndex < 0)
                    {
                        startPointIndex = 0;
                    }
                    // On the clamped first page this is (3 - 1) * 10 = 20, so the loops stop when
                    // 20 + k reaches 23. Page 1 then shows only points 0 to 2, and no point
                    // appears twice.
                    startPointIndex2 = (totalPage - currentPage) * pageSize;
                }
            }

            //Get current data from origin, note: front and back different
            currentBottomLabel = "";
            // Stops early when either index reaches the end of the first group, so a short last
            // page collects fewer labels.
            for (i = 0; i < pageSize; ++i)
            {
                if (startPointIndex + i == groupData[0].Count || startPointIndex2 + i == groupData[0].Count)
                {
                    break;
                }
                currentBottomLabel += arr_BottomLabel[startPointIndex + i] + ",";
            }
            // Drops the trailing comma. This assumes the loop appended at least one label.
            currentBottomLabel = currentBottomLabel.Substring(0, currentBottomLabel.Length - 1);

            currentPageData = "";
            // Each group's slice uses the same stop rules as the labels. Its values are joined by
            // ',', and the groups by '|'.
            for (i = 0; i < groupNum; ++i)
            {
                string tempStr = "";
                for (k = 0; k < pageSize; ++k)
                {
                    if (startPointIndex + k == groupData[i].Count || startPointIndex2 + k == groupData[i].Count)
                    {
                        break;
                    }
                    tempStr += groupData[i][startPointIndex + k] + ",";
                }
                currentPageData += tempStr.Substring(0, tempStr.Length - 1);
                currentPageData += "|";
            }
            currentPageData = currentPageData.Substring(0, currentPageData.Length - 1);

            //show slider if display slider, options: 3, 5
            if(displaySlider){
                // Only the 3-stop and 5-stop XAML sliders exist. The language picks the stop
                // titles, and a language other than "en" or "ja" leaves the XAML texts unchanged.
                if (sliderPoint == 3)
                {
                    if (currentLanguage == "en")
                    {
                        slider_title_31.Text = "Farm";
                        slider_title_32.Text = "Web Application";
                        slider_title_33.Text = "Site Collection";
                    }
                    if (currentLanguage == "ja")
                    {
                        slider_title_31.Text = "ファーム";
                        slider_title_32.Text = "Web アプリケーション";
                        // The ".0" keeps the boxed value a double, which Canvas.LeftProperty
                        // requires. Some Japanese titles are moved left so that their wider text
                        // still fits.
                        slider_title_32.SetValue(Canvas.LeftProperty, 82.0);
                        slider_title_33.Text = "サイト コレクション";
                    }
                    slider_3P.Visibility = Visibility.Visible;
                    // Fades the slider in: opacity goes from 0 to 1, starting at once and taking
                    // 0.5 s.
                    bandAnimation("slider_3P", 0, 1, "Canvas.Opacity", 0, 0.5);
                }
                if (sliderPoint == 5)
                {
                    if (currentLanguage == "en")
                    {
                        slider_title_51.Text = "Farm";
                        slider_title_52.Text = "Web Application";
                        slider_title_53.Text = "Site Collection";
                        slider_title_54.Text = "Site";
                        slider_title_55.Text = "List\\Library";
                    }
                    if (currentLanguage == "ja")
                    {
                        slider_title_51.Text = "ファーム";
                        slider_title_51.SetValue(Canvas.LeftProperty, -10.0);
                        slider_title_52.Text = "Web アプリケーション";
                        slider_title_53.Text = "サイト コレクション";
                        slider_title_53.SetValue(Canvas.LeftProperty, 175.5);
                        slider_title_54.Text = "サイト";
                        slider_title_54.SetValue(Canvas.LeftProperty, 325.0);
                        slider_title_55.Text = "リスト\\ライブラリ";
                        slider_title_55.SetValue(Canvas.LeftProperty, 365.5);
                    }
                    slider_5P.Visibility = Visibility.Visible;
                    bandAnimation("slider_5P", 0, 1, "Canvas.Opacity", 0, 0.5);
                }
            }

            //Add average line 
            if (displayAveLine)
            {
                // Averages skip the -1 markers. A group with no valid values gets 0, so its line
                // sits on the axis.
                List<double> tempAveList = new List<double>();
                // Pixels per data unit. For example, 52 / 10 = 5.2, so an average of 25 is drawn
                // at 300 - 130 = 170.
                double tempAveYDiv = yDiv / eachYSize;
                for (i = 0; i < groupData.Count; ++i)
                {
                    double tempTotalGroup = 0;
                    int tempValidCount = 0;
                    // The loop bound is the first group's length for every group, so all groups
                    // are expected to have as many values as group 0.
                    for (int l = 0; l < groupData[0].Count; ++l)
                    {
                        if (groupData[i][l] != -1)
                        {
                            tempTotalGroup += groupData[i][l];
                            ++tempValidCount;
                        }
                    }
                    if (groupData[i].Count == 0 || tempValidCount == 0)
                        tempAveList.Add(0);
                    else
                        tempAveList.Add(tempTotalGroup / tempValidCount);
                }


                for (i = 0; i < groupData.Count; ++i)
                {
                    // Each average line spans from the y axis to x 570 in the group's colour, with
                    // dash length 5 and z-index 100. It starts at opacity 0 and is faded in by the
                    // animation on the next line.
                    addDashLine("averageLine_" + i, originX, originY - tempAveYDiv * tempAveList[i], 570, originY - tempAveYDiv * tempAveList[i], getColor(i), 5, 0.5, 100, 0, false);
                    bandAnimation("averageLine_" + i, 0, 1, "Line.Opacity", 0.5, 0.8);
                }

            }

            //Add Red Line if have
            if (redLineHeight != 0)
            {
                // Same pixels-per-unit as the bars. 300.5 is originY plus the half pixel that
                // addLine also adds.
                double redDiv = yDiv / eachYSize;
                redLine.SetValue(Canvas.VisibilityProperty, Visibility.Visible);
                // Moves both ends of redLine up from the axis together. For example, a height of
                // 30 at 5.2 px per unit ends at 300.5 - 156 = 144.5.
                bandAnimation("redLine", 300.5, 300.5 - redDiv * redLineHeight, "Line.Y1", 0, 0.5);
                bandAnimation("redLine", 300.5, 300.5 - redDiv * redLineHeight, "Line.Y2", 0, 0.5);
            }


            //Add cpl
            Image firstPage = addImage("firstPage", "first_out.png", 46, 460, 15, 16, 10);
            // Arguments are name, file, top, left, height and width. All four paging buttons sit
            // at top 46, and clearChart removes them again before the next draw.
            Image prePage = addImage("prePage", "previous_out.png", 46, 480, 15, 16, 10);
            Image nextPage = addImage("nextPage", "next_out.png", 46, 510, 15, 16, 10);
            Image lastPage = addImage("lastPage", "last_out.png", 46, 530, 15, 16, 10);

            // Tooltips are only set for "en" and "ja". Other languages leave the buttons without
            // one.
            if (currentLanguage == "en")
            {
                ToolTipService.SetToolTip(firstPage, "First page");
                ToolTipService.SetToolTip(prePage, "Previous page");
                ToolTipService.SetToolTip(nextPage, "Next page");
                ToolTipService.SetToolTip(lastPage, "Last page");
            }
            if (currentLanguage == "ja")
            {
                ToolTipService.SetToolTip(firstPage, "最初のページ");
                ToolTipService.SetToolTip(prePage, "前のページ");
                ToolTipService.SetToolTip(nextPage, "次のページ");
                ToolTipService.SetToolTip(lastPage, "最後のページ");
            }

            // Page 1 has no first or previous button. On the last page next and last are hidden,
            // and a single page hides all four buttons.
            if (currentPage == 1)
            {
                firstPage.Visibility = Visibility.Collapsed;
                prePage.Visibility = Visibility.Collapsed;
            }
            if (currentPage >= totalPage)
            {
                if (totalPage == 1)
                {
                    firstPage.Visibility = Visibility.Collapsed;
                    prePage.Visibility = Visibility.Collapsed;
                    nextPage.Visibility = Visibility.Collapsed;
                    lastPage.Visibility = Visibility.Collapsed;

                }
                else
                {
                    nextPage.Visibility = Visibility.Collapsed;
                    lastPage.Visibility = Visibility.Collapsed;
                }
            }
            // Handlers are attached to the freshly created images. The old images, with their
            // handlers, were removed by clearChart.
            firstPage.MouseEnter += firstOver;
            firstPage.MouseLeave += firstOut;
            prePage.MouseEnter += preOver;
            prePage.MouseLeave += preOut;
            nextPage.MouseEnter += nextOver;
            nextPage.MouseLeave += nextOut;
            lastPage.MouseEnter += lastOver;
            lastPage.MouseLeave += lastOut;

            firstPage.MouseLeftButtonUp += firstPageClick;
            prePage.MouseLeftButtonUp += prePageClick;
            nextPage.MouseLeftButtonUp += nextPageClick;
            lastPage.MouseLeftButtonUp += lastPageClick;

            // Current legend row. Swatches are laid out three per row, 15 pixels apart.
            int colorBoard = 0;
            // Sets the legend canvas height at once (0 s), to 15 pixels per label. For example, 7
            // labels give 105.
            bandAnimation("colorArea", 0, 15*arr_ColorLabel.Length, "Canvas.Height", 0, 0);
            // The legend viewport shows two rows of three. With more than six labels, up and down
            // buttons are added, and their names end in the label count so the click handlers can
            // read it back.
            if (arr_ColorLabel.Length > 6)
            {
                Image downBtu = addImage("downBtu_" + arr_ColorLabel.Length, "downBtu_out.png", 65, 400, 8, 16, 10);
                Image upBtu = addImage("upBtu_" + arr_ColorLabel.Length, "upBtu_out.png", 46, 400, 8, 16, 10);
                downBtu.MouseEnter += downBtuOver;
                downBtu.MouseLeave += downBtuOut;
                upBtu.MouseEnter += upBtuOver;
                upBtu.MouseLeave += upBtuOut;
                downBtu.MouseLeftButtonUp += downBtuClick;
                upBtu.MouseLeftButtonUp += upBtuClick;

                // Hides "up" at the top. Hides "down" when the offset already equals 15 × (rows -
                // 2), the last scroll position. For example, 8 labels make 3 rows, so the maximum
                // offset is 15.
                if (colorContainer.VerticalOffset == 0)
                {
                    upBtu.Visibility = Visibility.Collapsed;
                }
                if (colorContainer.VerticalOffset == 15 * (Math.Ceiling(arr_ColorLabel.Length / (double)3) - 2))
                {
                    downBtu.Visibility = Visibility.Collapsed;
                }
            }

            if (colorLabel != "")
            {
                for (i = 0; i < arr_ColorLabel.Length; ++i)
                {
                    int TempColorBoard = 0;
                    int tempColorItemIndex = i;
                    // Starts a new row after every third label. For example, label 4 lands in row
                    // 1 (top 15), column 1 (left 110).
                    if (i > 0 && i % 3 == 0)
                    {
                        colorBoard++;
                    }
                    TempColorBoard = colorBoard * 15;
                    tempColorItemIndex = i % 3;
                    // Each swatch is a 12 by 12 rounded square shaded from the light gradient
                    // colour to the group colour. It starts at opacity 0 and fades in.
                    Rectangle colorPanel = addPanelRectangle("colorPanel_" + i, TempColorBoard, 0 + 110 * tempColorItemIndex, 12, 12, 3, 3, 0, getGradientColor(i, 0), getGradientColor(i, 2), colorArea);
                    // Shows at most 12 characters (6 in Japanese) followed by "...", with the full
                    // label as tooltip.
                    addPanelText("colorText_" + i, getLimitTitle(arr_ColorLabel[i], 12), arr_ColorLabel[i], TempColorBoard, 15 + 110 * tempColorItemIndex, getColor(i), 10, 0, 100, 80, TextAlignment.Left, colorArea);
                    bandAnimation("colorPanel_" + i, 0, 1, "Rectangle.Opacity", 0, 0.5);
                    bandAnimation("colorText_" + i, 0, 1, "TextBlock.Opacity", 0, 0.5);

                    colorPanel.MouseEnter += colorPanelOver;
                    colorPanel.MouseLeave += colorPanelOut;
                    colorPanel.MouseLeftButtonUp += colorPanelClick;
                }
            }

            //y-area string, diviation is 10
            addWidthText("yName_0", "0", originY - 8, originX - 42, "#000000", 10, 0, 1, false, 35, TextAlignment.Right, false);
            // Fades in the "0" label at the origin together with the XAML element "text_lin". Both
            // start at 0.8 s.
            bandAnimation("yName_0", 0, 1, "TextBlock.Opacity", 0.8, 0.5);
            bandAnimation("text_lin", 0, 1, "TextBlock.Opacity", 0.8, 0.5);
            // Tick i is at originY - yDiv * i and reads eachYSize * i. For example, i = 2 with
            // yDiv 52 and step 10 gives "20" at y 196.
            for (i = 1; i < ySize + 1; ++i)
            {
                double yName = originY - yDiv * i;
                addWidthText("yName_" + i, (eachYSize * i).ToString(), yName - 8, originX - 42, "#000000", 10, 0, 1, false, 35, TextAlignment.Right, false);
                bandAnimation("yName_" + i, 0, 1, "TextBlock.Opacity", 0.8, 0.5);
                addLine("text_line_" + i, originX, yName, originX - 5, yName, "#000000", 1, 0, false);
                bandAnimation("text_line_" + i, 0, 1, "Line.Opacity", 0.8, 0.5);

                //add small line
                int tempYDiv = yDiv / 5;
                // Four minor ticks per section, yDiv / 5 pixels apart with integer division. For
                // example, 52 / 5 = 10 puts them 10, 20, 30 and 40 pixels below the major tick.
                for (j = 1; j < 5; ++j)
                {
                    addLine("text_small_line_" + i + "_" + j, originX, yName + tempYDiv * j + 1, originX - 3, yName + tempYDiv * j + 1, "#000000", 1, 0, false);
                    bandAnimation("text_small_line_" + i + "_" + j, 0, 1, "Line.Opacity", 0.8, 0.5);
                }
            }

            // Resets the width, because the narrow-bar branch of an earlier draw may have widened
            // it.
            xLength = 510;
            int n = pageSize;
           
            // decide is bar overlap
            int width = (xLength - leftDiv - rightDiv - n * (eachGap)) / n / groupNum;
            // Integer width per bar. For example, 10 points in 3 groups give 330 / 10 / 3 = 11,
            // which takes this branch, while 5 points in 2 groups give 81 / 2 = 40, which takes
            // the next one.
            if (chartType == "Bar" && width < 20)
            {

                // Widens the plot so every bar gets 20 pixels. For the 10-point, 3-group case: 15
                // + 15 + 600 + 150 = 780.
                xLength = leftDiv + rightDiv + 20 * groupNum * n + n * (eachGap);
                // Stretches the XAML axis and bottom panel to the new width, then fades in the
                // panels and axis lines.
                bandAnimation("panel_lin_x", 515.5, originX + xLength + 10, "Line.X2", 0, 0.4);
                bandAnimation("bottom_panel", 515, originX + xLength + 10, "Rectangle.Width", 0, 0.4);
                bandAnimation("left_panel", 0, 0.6, "Rectangle.Opacity", 0.5, 0.3);
                bandAnimation("bottom_panel", 0, 0.6, "Rectangle.Opacity", 0.5, 0.3);
                bandAnimation("panel_lin", 0, 1, "Line.Opacity", 0.5, 0.3);
                bandAnimation("panel_lin_x", 0, 1, "Line.Opacity", 0.5, 0.3);
                bandAnimation("panel_lin_y", 0, 1, "Line.Opacity", 0.5, 0.3);
                // Grid lines are drawn into mainCanvas (last argument true), so they scroll with
                // the bars. Their offsets differ from the ones used in the other two branches.
                for (i = 1; i < ySize + 1; ++i)
                {
                    double yName = originY - yDiv * i;
                    addLine("panel_line_" + i, originX - 45, yName - 83, originX - 45, yName - 83, "#ababab", 1, 1, true);
                    bandAnimation("panel_line_" + i, originX - 45, originX - 55, "Line.X1", 0.5, 0.3);
                    bandAnimation("panel_line_" + i, yName - 83, yName - 73, "Line.Y1", 0.5, 0.3);
                    addLine("panel_lin_x" + i, 300, yName - 83, 301, yName - 83, "#ababab", 1, 1, true);
                    bandAnimation("panel_lin_x" + i, 300, originX - 45, "Line.X1", 0, 0.5);
                    // Integer division: with xLength 780, (55 + 780 + 10 - 300) / 270 = 545 / 270
                    // = 2, so the line takes 1.0 s to grow.
                    bandAnimation("panel_lin_x" + i, 300, originX + xLength + 10, "Line.X2", 0, (originX + xLength + 10 - 300) / 270 * 0.5);
                    // At the top tick only, extends the vertical axis and the left panel to cover
                    // all sections.
                    if (i == ySize)
                    {
                        bandAnimation("panel_lin_y", 215.5, yName - 83, "Line.Y2", 0, 0);
                        bandAnimation("left_panel", 0, 226 - yDiv * i, "Canvas.Top", 0, 0);
                        bandAnimation("left_panel", 0, yDiv * i, "Canvas.Height", 0, 0);
                    }

                }

                // Slot width for the widened plot. For example, (780 - 30 - 150) / 10 = 60,
                // exactly 3 bars of 20.
                int oneGroupWidth = (xLength - leftDiv - rightDiv - n * (eachGap)) / n;
                int barWidth = 20;
                double tempyDiv = yDiv / eachYSize;

                // Sets mainCanvas to the full plot size (the height is yLength + 120 = 330),
                // inside a 312-pixel-high scroll viewer, so the wider chart can scroll.
                bandAnimation("mainCanvas", 0, xLength, "Canvas.Width", 0, 0);
                bandAnimation("mainCanvas", 0, yLength + 120, "Canvas.Height", 0, 0);
                bandAnimation("mainCanvasScrollViewer", 0, 312, "ScrollViewer.Height", 0, 0);
                for (i = 0; i < groupNum; ++i)
                {
                    for (k = 0; k < pageSize; ++k)
                    {
                        if (startPointIndex + k == groupData[i].Count || startPointIndex2 + k == groupData[i].Count)
                        {
                            break;
                        }

                        // Bar x is the start of slot k plus i bar widths. For example, k = 1 and i
                        // = 2 give 55 - 60 + 15 + 60 + 15 + 40 = 125.
                        double tempRectX = originX - 60 + leftDiv + (oneGroupWidth) * k + eachGap * k + i * barWidth;
                        // The top edge is the baseline minus the bar height in pixels. For
                        // example, a value of 20 at 5.2 px per unit rises 104 pixels.
                        double tempRectY = originY - 74 - tempyDiv * groupData[i][startPointIndex + k];

                        double tempRectWidth = barWidth;
                        double tempRectHeight = tempyDiv * groupData[i][startPointIndex + k];

                        //if not -1, means valid data
                        if (groupData[i][startPointIndex + k] != -1)
                        {
                            // The front face starts with zero height at the baseline and grows to
                            // its full height from 1.3 s. Its tooltip is the value, and z-index i
                            // + 1 draws later groups above earlier ones.
                            Rectangle mainOne = addSimpleRectangleWithGradient("rec_" + i + "_" + k, groupData[i][startPointIndex + k] + "", originY - 74, tempRectX, tempRectWidth, 0, "topToBottom", getGradientColor(i, 0), getColor(i), i + 1, 1, true);
                            bandAnimation("rec_" + i + "_" + k, originY - 74, tempRectY, "Canvas.Top", 1.3, 0.3);
                            bandAnimation("rec_" + i + "_" + k, 0, tempRectHeight, "Rectangle.Height", 1.3, 0.3);
                            // A skewed 10-pixel top face and a skewed 10-pixel right face give the
                            // bar a 3D look. enterEvt and leaveEvt find them by the "top" and
                            // "right" name suffixes.
                            addTransformRectangleWithGradient("rec_" + i + "_" + k + "top", originY - 84, tempRectX + 10, tempRectWidth, 10, "topToBottom", getColor(i), getGradientColor(i, 0), i + 1, 0, "X", -45, true);
                            bandAnimation("rec_" + i + "_" + k + "top", 0, 1, "Rectangle.Opacity", 1.3, 0.1);
                            bandAnimation("rec_" + i + "_" + k + "top", originY - 84, tempRectY - 10, "Canvas.Top", 1.3, 0.3);
                            addTransformRectangleWithGradient("rec_" + i + "_" + k + "right", originY - 74, tempRectX + tempRectWidth, 10, 0, "topToBottom", getGradientColor(i, 2), getColor(i), i + 1, 1, "Y", -45, true);
                            bandAnimation("rec_" + i + "_" + k + "right", originY - 74, tempRectY, "Canvas.Top", 1.3, 0.3);
                            bandAnimation("rec_" + i + "_" + k + "right", 0, tempRectHeight, "Rectangle.Height", 1.3, 0.3);
                            // Hover dims all three faces. A click reports the group and slot
                            // indexes to script.
                            mainOne.MouseEnter += enterEvt;
                            mainOne.MouseLeave += leaveEvt;
                            mainOne.MouseMove += moveEvt;
                            mainOne.MouseLeftButtonUp += cs_clickEvent_Bar;

                            //Add Y text
                            addWidthText("rec_" + i + "_" + k + "text", Math.Round(groupData[i][startPointIndex + k], 2) + "", tempRectY - 10, (double)tempRectX, "#000000", 10, 0, 100, false, tempRectWidth, TextAlignment.Center, true);
                            // The value label is rounded to 2 decimals, sits 10 pixels above the
                            // bar, and appears at 1.6 s, after the bar has grown.
                            bandAnimation("rec_" + i + "_" + k + "text", 0, 1, "TextBlock.Opacity", 1.6, 0.4);
                        }

                        //String on bottom
                        if (i == 0)
                        {
                            // Only group 0 writes the category labels, once per slot, rotated 90°
                            // and placed about the middle of the slot. The label is written even
                            // when that point is -1.
                            addRotateTextBlock("RecText_" + k, getLimitTitle(arr_BottomLabel[startPointIndex + k], 10), arr_BottomLabel[startPointIndex + k], originY - 72, tempRectX + oneGroupWidth / 2.0 + 8, "#000000", 10, 0, 90, 2, false, true);
                            bandAnimation("RecText_" + k, 0, 1, "TextBlock.Opacity", 0.8, 0.5);
                        }
                    }
                }
            }
            else if(chartType == "Bar" && width >= 20)
            {
                // Normal-width bars use the "_bk" XAML background elements and draw the grid
                // straight into LayoutRoot, without scrolling.
                bandAnimation("left_panel_bk", 0, 0.6, "Rectangle.Opacity", 0.5, 0.3);
                bandAnimation("bottom_panel_bk", 0, 0.6, "Rectangle.Opacity", 0.5, 0.3);
                bandAnimation("panel_lin_bk", 0, 1, "Line.Opacity", 0.5, 0.3);
                bandAnimation("panel_lin_bk_x", 0, 1, "Line.Opacity", 0.5, 0.3);
                bandAnimation("panel_lin_bk_y", 0, 1, "Line.Opacity", 0.5, 0.3);


                for (i = 1; i < ySize + 1; ++i)
                {
                    double yName = originY - yDiv * i;
                    addLine("panel_line_bk" + i, originX + 10.5, yName - 8.5, originX + 10.5, yName - 8.5, "#ababab", 1, 1, false);
                    bandAnimation("panel_line_bk" + i, originX + 10.5, originX, "Line.X1", 0.5, 0.3);
                    bandAnimation("panel_line_bk" + i, yName - 8.5, yName + 1.5, "Line.Y1", 0.5, 0.3);
                    addLine("panel_lin_bk_x" + i, 300, yName - 8, 301.5, yName - 8, "#ababab", 1, 1, false);
                    bandAnimation("panel_lin_bk_x" + i, 300, originX + 10.5, "Line.X1", 0, 0.5);
                    // Each grid line grows from x 300 outward to both ends, ending at originX +
                    // xLength = 565.
                    bandAnimation("panel_lin_bk_x" + i, 301, originX + xLength, "Line.X2", 0, 0.5);
                    if (i == ySize)
                    {
                        bandAnimation("panel_lin_bk_y", 290.5, yName - 7.5, "Line.Y2", 0, 0);
                        bandAnimation("left_panel_bk", 0, 300 - yDiv * i, "Canvas.Top", 0, 0);
                        bandAnimation("left_panel_bk", 0, yDiv * i, "Canvas.Height", 0, 0);
                    }

                }

                // barWidth is a double, so the bars split the slot exactly. For example, a slot of
                // 81 with 2 groups gives 40.5 each.
                int oneGroupWidth = (xLength - leftDiv - rightDiv - n * (eachGap)) / n;
                double barWidth = (double)oneGroupWidth / groupNum;
                double tempyDiv = yDiv / eachYSize;
                for (i = 0; i < groupNum; ++i)
                {
                    for (k = 0; k < pageSize; ++k)
                    {
                        if (startPointIndex + k == groupData[i].Count || startPointIndex2 + k == groupData[i].Count)
                        {
                            break;
                        }

                        // Same layout as the wide branch, but in LayoutRoot coordinates with the
                        // baseline at originY.
                        double tempRectX = originX + leftDiv + (oneGroupWidth) * k + eachGap * k + i * barWidth;
                        double tempRectY = originY - tempyDiv * groupData[i][startPointIndex + k];

                        double tempRectWidth = barWidth;
                        double tempRectHeight = tempyDiv * groupData[i][startPointIndex + k];

                        //if not -1, means valid data
                        if (groupData[i][startPointIndex + k] != -1)
                        {
                            // Added to LayoutRoot (last argument false). Its animations and hover
                            // and click handlers are the same as in the wide branch.
                            Rectangle mainOne = addSimpleRectangleWithGradient("rec_" + i + "_" + k, groupData[i][startPointIndex + k] + "", originY, tempRectX, tempRectWidth, 0, "topToBottom", getGradientColor(i, 0), getColor(i), i + 1, 1, false);
                            bandAnimation("rec_" + i + "_" + k, originY, tempRectY, "Canvas.Top", 1.3, 0.3);
                            bandAnimation("rec_" + i + "_" + k, 0, tempRectHeight, "Rectangle.Height", 1.3, 0.3);
                            addTransformRectangleWithGradient("rec_" + i + "_" + k + "top", originY - 10, tempRectX + 10, tempRectWidth, 10, "topToBottom", getColor(i), getGradientColor(i, 0), i + 1, 0, "X", -45, false);
                            bandAnimation("rec_" + i + "_" + k + "top", 0, 1, "Rectangle.Opacity", 1.3, 0.1);
                            bandAnimation("rec_" + i + "_" + k + "top", originY - 10, tempRectY - 10, "Canvas.Top", 1.3, 0.3);
                            addTransformRectangleWithGradient("rec_" + i + "_" + k + "right", originY, tempRectX + tempRectWidth, 10, 0, "topToBottom", getGradientColor(i, 2), getColor(i), i + 1, 1, "Y", -45, false);
                            bandAnimation("rec_" + i + "_" + k + "right", originY, tempRectY, "Canvas.Top", 1.3, 0.3);
                            bandAnimation("rec_" + i + "_" + k + "right", 0, tempRectHeight, "Rectangle.Height", 1.3, 0.3);
                            mainOne.MouseEnter += enterEvt;
                            mainOne.MouseLeave += leaveEvt;
                            mainOne.MouseMove += moveEvt;
                            mainOne.MouseLeftButtonUp += cs_clickEvent_Bar;

                            //Add Y text
                            addWidthText("rec_" + i + "_" + k + "text", System.Math.Round(groupData[i][startPointIndex + k], 2) + "", tempRectY - 10, (double)tempRectX, "#000000", 10, 0, 100, false, tempRectWidth, TextAlignment.Center, false);

                            // The value label fades in at 1.6 s, after the bar has grown in from
                            // 1.3 s.
                            bandAnimation("rec_" + i + "_" + k + "text", 0, 1, "TextBlock.Opacity", 1.6, 0.4);
                        }

                        //String on bottom
                        if (i == 0)
                        {
                            addRotateTextBlock("RecText_" + k, getLimitTitle(arr_BottomLabel[startPointIndex + k], 10), arr_BottomLabel[startPointIndex + k], originY+2 , tempRectX + oneGroupWidth / 2.0 + 8, "#000000", 10, 0, 90, 2, false, false);
                            bandAnimation("RecText_" + k, 0, 1, "TextBlock.Opacity", 0.8, 0.5);
                        }
                    }
                }
            }
            else
            {
                // The line chart uses the same "_bk" background and grid as normal-width bars.
                bandAnimation("left_panel_bk", 0, 0.6, "Rectangle.Opacity", 0.5, 0.3);
                bandAnimation("bottom_panel_bk", 0, 0.6, "Rectangle.Opacity", 0.5, 0.3);
                bandAnimation("panel_lin_bk", 0, 1, "Line.Opacity", 0.5, 0.3);
                bandAnimation("panel_lin_bk_x", 0, 1, "Line.Opacity", 0.5, 0.3);
                bandAnimation("panel_lin_bk_y", 0, 1, "Line.Opacity", 0.5, 0.3);


                for (i = 1; i < ySize + 1; ++i)
                {
                    double yName = originY - yDiv * i;
                    addLine("panel_line_bk" + i, originX + 10.5, yName - 8.5, originX + 10.5, yName - 8.5, "#ababab", 1, 1, false);
                    bandAnimation("panel_line_bk" + i, originX + 10.5, originX, "Line.X1", 0.5, 0.3);
                    bandAnimation("panel_line_bk" + i, yName - 8.5, yName + 1.5, "Line.Y1", 0.5, 0.3);
                    addLine("panel_lin_bk_x" + i, 300, yName - 8, 301.5, yName - 8, "#ababab", 1, 1, false);
                    bandAnimation("panel_lin_bk_x" + i, 300, originX + 10.5, "Line.X1", 0, 0.5);
                    bandAnimation("panel_lin_bk_x" + i, 301, originX + xLength, "Line.X2", 0, 0.5);
                    if (i == ySize)
                    {
                        bandAnimation("panel_lin_bk_y", 290.5, yName - 7.5, "Line.Y2", 0, 0);
                        bandAnimation("left_panel_bk", 0, 300 - yDiv * i, "Canvas.Top", 0, 0);
                        bandAnimation("left_panel_bk", 0, yDiv * i, "Canvas.Height", 0, 0);
                    }

                }

                xLength = 510;
                // Pixels per data unit, as for the bars.
                double tempyDiv = yDiv / eachYSize;
                for (i = 0; i < groupNum; ++i)
                {

                    // Restarts for each group and grows by 0.3 s per point, so each series appears
                    // point by point from left to right.
                    double animationTime = 1.3;
                    for (k = 0; k < pageSize; ++k)
                    {
                        if (startPointIndex + k == groupData[i].Count || startPointIndex2 + k == groupData[i].Count)
                        {
                            break;
                        }

                        // The expression is evaluated in integers before it becomes a double. For
                        // example, 330 / 10 = 33.
                        double oneWidth = (xLength - leftDiv - rightDiv - n * (eachGap))  / n;

                        double tempPointX = originX + leftDiv + (oneWidth) * k + eachGap * k;
                        // The point is placed 13 pixels above the value's exact height. The link
                        // lines below use the same offset plus 4.
                        double tempPointY = originY - tempyDiv * groupData[i][startPointIndex + k]-13;

                        double tempLineX = 0;
                        double tempLineY = 0;
                        // A direct link to the next point needs that point to exist in the data
                        // and on this page, and needs both values to be valid (not -1).
                        if (startPointIndex + k < groupData[i].Count - 1 && startPointIndex2 + k < groupData[i].Count - 1 && k < pageSize - 1 && groupData[i][startPointIndex + k] != -1 && groupData[i][startPointIndex + k + 1] != -1)
                        {
                            int nextK = k + 1;
                            // Same x formula as the point itself, for slot k + 1, with the same
                            // integer division.
                            tempLineX = originX + leftDiv + (xLength - leftDiv - rightDiv - n * (eachGap)) / n * (nextK) + eachGap * (nextK);
                            tempLineY = originY - tempyDiv * groupData[i][startPointIndex + nextK]-13;
                        }                       

                        // Half a slot, so each dot sits at the centre of its slot.
                        double tempTempPointWidth = oneWidth / 2;

                        //if not -1, means valid data
                        if (groupData[i][startPointIndex + k] != -1)
                        {
                            // The 10 by 10 dot is centred on the slot. It starts transparent and
                            // fades in at this group's current animation time.
                            Ellipse Point = addEllipse("point_" + i + "_" + k, tempPointY, tempPointX + tempTempPointWidth - 2, 10, 10, 2, getColor(i), 0, 3, false);
                            bandAnimation("point_" + i + "_" + k, 0, 1, "Ellipse.Opacity", animationTime, 0.1);

                            // Hover turns the dot blue and shows its value text. A click reports
                            // the group and point index to script.
                            Point.MouseEnter += enterEvtEll;
                            Point.MouseLeave += leaveEvtEll;
                            Point.MouseLeftButtonUp += cs_clickEvent_Line;

                            //Add Y text
                            addTextBlock("point_" + i + "_" + k + "_text", groupData[i][startPointIndex + k] + "", tempPointY - 12, tempPointX + tempTempPointWidth - 5, "#000000", 10, 0, 1, false, false);

                        }

                        // A tempLineX of 0 means no direct neighbour. A real x is never below
                        // originX + leftDiv = 70.
                        if (tempLineX != 0)
                        {
                            addLine("point_line" + i + "_" + k, tempPointX + tempTempPointWidth + 2, tempPointY + 4, tempPointX + tempTempPointWidth + 2, tempPointY + 4, getColor(i), 5, 1, false);
                            bandAnimation("point_line" + i + "_" + k, tempPointX + tempTempPointWidth + 2, tempLineX + tempTempPointWidth + 2, "Line.X2", animationTime, 0.3);
                            bandAnimation("point_line" + i + "_" + k, tempPointY + 4, tempLineY + 4, "Line.Y2", animationTime, 0.3);
                        }
                        else
                        {
                            // Bridges gaps: scans forward from k + 2 for the first valid point on
                            // this page, draws one line to it, and stops. The duration scales with
                            // the slots crossed, for example 0.9 s from slot 2 to slot 5.
                            for (int lineFlag = k + 2; startPointIndex + lineFlag < groupData[i].Count && startPointIndex2 + lineFlag < groupData[i].Count; ++lineFlag)
                            {
                                int tempLineFlag = lineFlag;
                                if (startPointIndex + k < groupData[i].Count - 1 && startPointIndex2 + k < groupData[i].Count - 1 && k < pageSize - 1 && groupData[i][startPointIndex + k] != -1 && groupData[i][startPointIndex + tempLineFlag] != -1 && lineFlag < pageSize)
                                {
                                    tempLineX = originX + leftDiv + (xLength - leftDiv - rightDiv - n * (eachGap)) / n * (tempLineFlag) + eachGap * (tempLineFlag);
                                    tempLineY = originY - tempyDiv * groupData[i][startPointIndex + tempLineFlag] - 13;

                                    addLine("point_line" + i + "_" + k, tempPointX + tempTempPointWidth + 2, tempPointY + 4, tempPointX + tempTempPointWidth + 2, tempPointY + 4, getColor(i), 5, 1, false);
                                    bandAnimation("point_line" + i + "_" + k, tempPointX + tempTempPointWidth + 2, tempLineX + tempTempPointWidth + 2, "Line.X2", animationTime, 0.3 * (tempLineFlag - k));
                                    bandAnimation("point_line" + i + "_" + k, tempPointY + 4, tempLineY + 4, "Line.Y2", animationTime, 0.3 * (tempLineFlag - k));
                                    break;
                                }                              
                            }
                        }
                        // Staggers the next point of this group by 0.3 s.
                        animationTime += 0.3;

                        //String on bottom
                        if (i == 0)
                        {
                            // Category labels come from group 0 only, rotated 90° and about
                            // centred on the slot.
                            addRotateTextBlock("RecText_" + k, getLimitTitle(arr_BottomLabel[startPointIndex + k], 10), arr_BottomLabel[startPointIndex + k], originY+3 , tempPointX + oneWidth / 2 + 8, "#000000", 10, 0, 90, 2, false, false);
                            bandAnimation("RecText_" + k, 0, 1, "TextBlock.Opacity", 0.8, 0.5);
                        }
                    }
                }
            }
            // Starts every animation queued during this draw. Each one waits for its own
            // BeginTime.
            LayoutAnimation.Begin();
        }

        [ScriptableMember]
        public void clearChart(){

            // Stops the storyboard before removing its animations and their target elements, so
            // nothing is playing while they are taken out.
            LayoutAnimation.Stop();
            // Removes only the animations bandAnimation recorded. Any other children of the
            // storyboard stay.
            int tempSize = aniLabelList.Count;
            for (int i = 0; i < tempSize; ++i)
            {
                LayoutAnimation.Children.Remove(aniLabelList[i]);
            }

            int tempSizeRoot = nameLabelList_root.Count;
            int tempSizeMain = nameLabelList_main.Count;
            int tempSizePanel = nameLabelList_panel.Count;
            // All names are resolved through LayoutRoot's namescope, then removed from the parent
            // their list stands for: LayoutRoot, mainCanvas or colorArea.
            for (int i = 0; i < tempSizeRoot; ++i)
            {
                LayoutRoot.Children.Remove((UIElement)LayoutRoot.FindName(nameLabelList_root[i]));
            }
            for (int i = 0; i < tempSizeMain; ++i)
            {
                mainCanvas.Children.Remove((UIElement)LayoutRoot.FindName(nameLabelList_main[i]));
            }
            for (int i = 0; i < tempSizePanel; ++i)
            {
                colorArea.Children.Remove((UIElement)LayoutRoot.FindName(nameLabelList_panel[i]));
            }

            // Emptying the lists lets the next draw reuse the same names.
            aniLabelList.Clear();
            nameLabelList_main.Clear();
            nameLabelList_root.Clear();
            nameLabelList_panel.Clear();
            // Hidden here. draw shows it again only when redLineHeight is nonzero.
            redLine.SetValue(Canvas.VisibilityProperty, Visibility.Collapsed);
        }

        //main chart events
        private void enterEvt(Object sender, EventArgs e)
        {
            // The top and right faces are found by the bar's name plus "top" and "right", so every
            // bar this handler is attached to needs both companions.
            Shape temp = (Shape)sender;
            temp.Opacity = 0.7;
            Rectangle temptop = (Rectangle)temp.FindName(temp.Name + "top");
            temptop.Opacity = 0.7;
            Rectangle tempright = (Rectangle)temp.FindName(temp.Name + "right");
            tempright.Opacity = 0.7;
        }
        /// <summary>
        /// Restores full opacity on all three faces, undoing enterEvt.
        /// </summary>
        private void leaveEvt(Object sender, EventArgs e)
        {
            Shape temp = (Shape)sender;
            temp.Opacity = 1;
            Rectangle temptop = (Rectangle)temp.FindName(temp.Name + "top");
            temptop.Opacity = 1;
            Rectangle tempright = (Rectangle)temp.FindName(temp.Name + "right");
            tempright.Opacity = 1;
        }
        /// <summary>
        /// Highlights the dot and shows its value text (created at opacity 0 under the dot's name
        /// plus "_text"), raising it to z-index 5 above the lines.
        /// </summary>
        private void enterEvtEll(Object sender, EventArgs e)
        {
            Ellipse temp = (Ellipse)sender;
            temp.Fill = new SolidColorBrush(Colors.Blue);
            TextBlock temttext = (TextBlock)LayoutRoot.FindName(temp.Name + "_text");
            temttext.Opacity = 1;
            temttext.SetValue(Canvas.ZIndexProperty, 5);

        }
        /// <summary>
        /// Restores the white fill, then hides the value text and puts it back to z-index 1.
        /// </summary>
        private void leaveEvtEll(Object sender, EventArgs e)
        {
            Ellipse temp = (Ellipse)sender;
            temp.Fill = new SolidColorBrush(Colors.White);
            TextBlock temttext = (TextBlock)LayoutRoot.FindName(temp.Name + "_text");
            temttext.Opacity = 0;
            temttext.SetValue(Canvas.ZIndexProperty, 1);

        }
        private void moveEvt(Object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The paging and legend buttons swap to their "_over" image with a hand cursor on enter,
        /// and back to "_out" on leave.
        /// </summary>
        private void firstOver(object sender, MouseEventArgs e)
        {
            Image temp = (Image)sender;
            temp.Cursor = Cursors.Hand;
            temp.Source = new BitmapImage(new Uri("Image/first_over.png", UriKind.Relative));
        }
        private void firstOut(object sender, MouseEventArgs e)
        {
            Image temp = (Image)sender;
            temp.Source = new BitmapImage(new Uri("Image/first_out.png", UriKind.Relative));
        }
        private void preOver(object sender, MouseEventArgs e)
        {
            Image temp = (Image)sender;
            temp.Cursor = Cursors.Hand;
            temp.Source = new BitmapImage(new Uri("Image/previous_over.png", UriKind.Relative));
        }
        private void preOut(object sender, MouseEventArgs e)
        {
            Image temp = (Image)sender;
            temp.Source = new BitmapImage(new Uri("Image/previous_out.png", UriKind.Relative));
        }
        private void nextOver(object sender, MouseEventArgs e)
        {
            Image temp = (Image)sender;
            temp.Cursor = Cursors.Hand;
            temp.Source = new BitmapImage(new Uri("Image/next_over.png", UriKind.Relative));
        }
        private void nextOut(object sender, MouseEventArgs e)
        {
            Image temp = (Image)sender;
            temp.Source = new BitmapImage(new Uri("Image/next_out.png", UriKind.Relative));
        }
        private void lastOver(object sender, MouseEventArgs e)
        {
            Image temp = (Image)sender;
            temp.Cursor = Cursors.Hand;
            temp.Source = new BitmapImage(new Uri("Image/last_over.png", UriKind.Relative));
        }
        private void lastOut(object sender, MouseEventArgs e)
        {
            Image temp = (Image)sender;
            temp.Source = new BitmapImage(new Uri("Image/last_out.png", UriKind.Relative));
        }
        private void downBtuOver(object sender, MouseEventArgs e)
        {
            Image temp = (Image)sender;
            temp.Cursor = Cursors.Hand;
            temp.Source = new BitmapImage(new Uri("Image/downBtu_over.png", UriKind.Relative));
        }
        private void downBtuOut(object sender, MouseEventArgs e)
        {
            Image temp = (Image)sender;
            temp.Source = new BitmapImage(new Uri("Image/downBtu_out.png", UriKind.Relative));
        }
        private void upBtuOver(object sender, MouseEventArgs e)
        {
            Image temp = (Image)sender;
            temp.Cursor = Cursors.Hand;
            temp.Source = new BitmapImage(new Uri("Image/upBtu_over.png", UriKind.Relative));
        }
        private void upBtuOut(object sender, MouseEventArgs e)
        {
            Image temp = (Image)sender;
            temp.Source = new BitmapImage(new Uri("Image/upBtu_out.png", UriKind.Relative));
        }
        /// <summary>
        /// In "back" mode the host gets the new page number before draw runs, since draw does no
        /// slicing in that mode.
        /// </summary>
        private void firstPageClick(object sender, MouseButtonEventArgs e)
        {
            currentPage = 1;
            if(pageType=="back")
                cs_pageEvent(currentPage);
            draw();
        }
        private void prePageClick(object sender, MouseButtonEventArgs e)
        {
            // No lower bound here: draw hides this button on page 1.
            currentPage -= 1;
            if (pageType == "back")
                cs_pageEvent(currentPage);
            draw();
        }
        private void nextPageClick(object sender, MouseButtonEventArgs e)
        {
            currentPage += 1;
            if (pageType == "back")
                cs_pageEvent(currentPage);
            draw();
        }
        /// <summary>
        /// Unlike the other three buttons, this redraws first and then raises the page event,
        /// whatever the pageType.
        /// </summary>
        private void lastPageClick(object sender, MouseButtonEventArgs e)
        {
            currentPage = totalPage;
            draw();
            cs_pageEvent(currentPage);
        }
        private void downBtuClick(object sender, MouseButtonEventArgs e)
        {
            double tempOffset = colorContainer.VerticalOffset;
            Image tempDownBtu = (Image)sender;
            // "downBtu_" is 8 characters, so the rest of the name is the legend label count. For
            // example, "downBtu_8" gives "8".
            string tempStr = tempDownBtu.Name.Substring(8, tempDownBtu.Name.Length - 8);
            Image tempUpBtu = (Image)LayoutRoot.FindName("upBtu_" + tempStr);
            // If this click will reach the last position, the button is hidden. For example, with
            // 8 labels the maximum is 15, so a click at offset 0 hides "down".
            if (tempOffset == 15 * (Math.Ceiling(int.Parse(tempStr) / (double)3) - 2) - 15)
            {
                tempDownBtu.Visibility = Visibility.Collapsed;
                tempDownBtu.Source = new BitmapImage(new Uri("Image/downBtu_out.png", UriKind.Relative));
            }
            if (tempOffset + 15 > 0)
            {
                tempUpBtu.Visibility = Visibility.Visible;
            }
            // One click scrolls one legend row, 15 pixels.
            colorContainer.ScrollToVerticalOffset(tempOffset + 15);
        }
        private void upBtuClick(object sender, MouseButtonEventArgs e)
        {
            double tempOffset = colorContainer.VerticalOffset;
            Image tempUpBtu = (Image)sender;
            // "upBtu_" is 6 characters, so the rest of the name is the label count.
            string tempStr = tempUpBtu.Name.Substring(6, tempUpBtu.Name.Length - 6);
            Image tempDownBtu = (Image)LayoutRoot.FindName("downBtu_" + tempStr);
            // From offset 15 this click reaches the top, so "up" is hidden. "down" is shown again
            // whenever the new offset is below the last position.
            if (tempOffset == 15)
            {
                tempUpBtu.Visibility = Visibility.Collapsed;
                tempUpBtu.Source = new BitmapImage(new Uri("Image/upBtu_out.png", UriKind.Relative));
            }
            if (tempOffset - 15 < 15 * (Math.Ceiling(int.Parse(tempStr) / (double)3) - 2))
            {
                tempDownBtu.Visibility = Visibility.Visible;
            }
            colorContainer.ScrollToVerticalOffset(tempOffset - 15);
        }

        /// <summary>
        /// Swatches and colour-picker blocks share these handlers: a 1-pixel black border on hover,
        /// removed on leave.
        /// </summary>
        private void colorPanelOver(object sender, MouseEventArgs e)
        {
            Rectangle tempItem = (Rectangle)sender;
            tempItem.Cursor = Cursors.Hand;
            tempItem.StrokeThickness = 1;
            tempItem.Stroke = new SolidColorBrush(Colors.Black);
        }
        private void colorPanelOut(object sender, MouseEventArgs e)
        {
            Rectangle tempItem = (Rectangle)sender;
            tempItem.StrokeThickness = 0;
        }
        private void colorPanelClick(object sender, MouseButtonEventArgs e)
        {
            Rectangle tempItem = (Rectangle)sender;
            // "colorPanel_" is 11 characters, so the rest of the name is the legend index. For
            // example, "colorPanel_4" gives group 4, in column 1.
            int index = int.Parse(tempItem.Name.Substring(11, tempItem.Name.Length - 11));
            int index2 =  index % 3;
            // Removes any open picker, both from the name list and from the tree, so only one
            // exists at a time.
            nameLabelList_root.Remove("colorBoard");
            LayoutRoot.Children.Remove((UIElement)LayoutRoot.FindName("colorBoard"));

            // Opens the 4 by 4 picker above the clicked column, at left 100 + 100 × column and top
            // 75.
            Canvas tempCanvas = getCanvasBoard("colorBoard", index, 75, 100 + 100 * index2, 73, 73, "#B8E8FE");
        }
        private void colorBoardClick(object sender, MouseButtonEventArgs e)
        {
            Rectangle clickItem = (Rectangle)sender;
            string itemName = clickItem.Name;
            int lastIndex = itemName.LastIndexOf('_');
            // Block names are "small_colorBoard{group}_{block}", and the prefix is 16 characters.
            // For example, "small_colorBoard4_9" gives old 4 and new 9.
            int oldIndex = int.Parse(itemName.Substring(16, lastIndex - 16));
            int newIndex = int.Parse(itemName.Substring(lastIndex + 1, itemName.Length - lastIndex - 1));
            // Recolours the group, then redraws. The redraw also removes the picker, because its
            // name is in the root list.
            changeColorData(oldIndex, newIndex);
            clearChart();
            draw();
        }

        //events to javascript
        [ScriptableMember]
        public event EventHandler cs_clickEvent_callHandler;
        /// <summary>
        /// Script receives a string array of the group index and the point index as the sender. For
        /// example, "rec_1_7" gives "1" and "7" (the point index is read from position 6).
        /// </summary>
        private void cs_clickEvent_Bar(Object sender, MouseButtonEventArgs e)
        {
            Rectangle temp = (Rectangle)sender;
            int barIndex = temp.Name.IndexOf('_');
            int lineIndex = temp.Name.LastIndexOf('_');
            string groupFlag = temp.Name.Substring(4, lineIndex - barIndex - 1);
            string localFlag = temp.Name.Substring(6, temp.Name.Length - 6);
            string[] temptTitle = { groupFlag, localFlag };
            if (cs_clickEvent_callHandler != null)
            {
                cs_clickEvent_callHandler(temptTitle, EventArgs.Empty);
            }
        }
        private void cs_clickEvent_Line(Object sender, MouseButtonEventArgs e)
        {
            // "point_{group}_{k}": for example, "point_0_12" gives "0" and "12" (the point index
            // is read from position 8).
            Ellipse temp = (Ellipse)sender;
            int lineIndex = temp.Name.IndexOf('_');
            int barIndex = temp.Name.LastIndexOf('_');
            string groupFlag = temp.Name.Substring(6, barIndex - lineIndex-1);
            string localFlag = temp.Name.Substring(8, temp.Name.Length-8);
            string[] temptTitle = { groupFlag, localFlag };
            if (cs_clickEvent_callHandler != null)
            {
                cs_clickEvent_callHandler(temptTitle, EventArgs.Empty);
            }
        }


        /// <summary>
        /// Script receives the new page number, boxed, as the sender.
        /// </summary>
        [ScriptableMember]
        public event EventHandler cs_pageEvent_callHandler;
        private void cs_pageEvent(int currentPage)
        {
            if (cs_pageEvent_callHandler != null)
            {
                cs_pageEvent_callHandler(currentPage, EventArgs.Empty);
            }
        }

        //slider logic   3 or 5
        [ScriptableMember]
        public event EventHandler cs_sliderEvent_callHandler;
        /// <summary>
        /// Script receives the 0-based slider stop index as the sender.
        /// </summary>
        private void cs_sliderEvent(int sliderIndex)
        {
            if (cs_sliderEvent_callHandler != null)
            {
                cs_sliderEvent_callHandler(sliderIndex, EventArgs.Empty);
            }
        }
        private void slider_click(object sender, MouseButtonEventArgs e)
        {
            // Each stop image moves the slider block to a fixed left position and reports its stop
            // index. The 3-stop and 5-stop names are checked separately.
            Image temp = (Image)sender;
            string tempTitle = temp.Name;
            if (tempTitle == "slider_3left")
            {
                slider_3block.SetValue(Canvas.LeftProperty, 35.0);
                cs_sliderEvent(0);
            }
            if (tempTitle == "slider_3middle")
            {
                slider_3block.SetValue(Canvas.LeftProperty, 140.0);
                cs_sliderEvent(1);
            }
            if (tempTitle == "slider_3right")
            {
                slider_3block.SetValue(Canvas.LeftProperty, 242.0);
                cs_sliderEvent(2);
            }


            if (tempTitle == "slider_5left")
            {
                slider_5block.SetValue(Canvas.LeftProperty, 15.0);
                cs_sliderEvent(0);
            }
            if (tempTitle == "slider_51middle")
            {
                slider_5block.SetValue(Canvas.LeftProperty, 75.0);
                cs_sliderEvent(1);
            }
            if (tempTitle == "slider_52middle")
            {
                slider_5block.SetValue(Canvas.LeftProperty, 205.0);
                cs_sliderEvent(2);
            }
            if (tempTitle == "slider_53middle")
            {
                slider_5block.SetValue(Canvas.LeftProperty, 335.0);
                cs_sliderEvent(3);
            }
            if (tempTitle == "slider_5right")
            {
                slider_5block.SetValue(Canvas.LeftProperty, 396.0);
                cs_sliderEvent(4);
            }
        }

        //util function start from here!
        List<double> stringToDoubleList(string str)
        {
            // Invariant parsing means '.' is always the decimal point. An empty or non-numeric
            // entry throws FormatException.
            List<double> list = new List<double>();
            string[] strList = str.Split(',');
            for (int i = 0; i < strList.Length; i++)
            {
                list.Add(double.Parse(strList[i], CultureInfo.InvariantCulture));
            }
            return list;
        }
        /// <summary>
        /// Starts at 0, so negative values never raise the axis. A nonzero red line counts as one
        /// more value.
        /// </summary>
        double getMaxCount(List<double> list)
        {
            double tempMax = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i] > tempMax)
                {
                    tempMax = list[i];
                }
            }
            if (redLineHeight != 0)
            {
                if (redLineHeight > tempMax)
                {
                    tempMax = redLineHeight;
                }
            }
            return tempMax;
        }

        /// <summary>
        /// Returns the value of one y section for a raw step tempSize (maximum / ySize).
        /// </summary>
        double getEachYSize(double tempSize)
        {
            // Below 10 the result is the first level strictly above tempSize. For example, 0.5
            // gives 0.6, 1 gives 2, and 9.25 gives 10.
            double[] levels = { 0.2, 0.4, 0.6, 0.8, 1, 2, 4, 6, 8, 10, 100, 1000 };
            double tempResult = 0;
            for (int i = 0; i < levels.Length;++i){
                if(levels[i]<100){
                    if (tempSize < levels[i])
                    {
                        tempResult = levels[i];
                        break;
                    }
                } 
                else if (levels[i] >= 100 && levels[i] < 1000)
                {
                    if (tempSize < levels[i])
                    {
                        double div = levels[i] / 10;
                        double tempDouble = Math.Round(tempSize / div - 0.4);
                        tempResult = (tempDouble + 1 ) * div;
                        break;
                    }
                }

                //last
                else {
                    // Steps of 100 or more use multiples of 1000. For example, 250: 0.25 - 0.4
                    // rounds to 0, giving 1000, and 2300 gives 3000.
                    double tempDouble = Math.Round(tempSize / 1000 - 0.4);
                    tempResult = (tempDouble + 1) * 1000;
                    break;
                }
            }
            // The floor applies last. For example, a step of 0.2 with minYScale 0.5 becomes 0.5.
            if (tempResult < minYScale)
                tempResult = minYScale;
            return tempResult;
        }

        /// <summary>
        /// Wraps group indexes past 14, so index 17 uses colour 2. Reads the working palette, which
        /// changeColorData can change.
        /// </summary>
        string getColor(int index)
        {
            int tempIndex = index;
            if (index > 14)
            {
                tempIndex = index % 15;
            }
            return colorData[tempIndex];
        }

        /// <summary>
        /// Keeps the starting palette in a local array that changeColorData never touches, so a
        /// picked colour always comes from the original set.
        /// </summary>
        string getStaticColor(int index)
        {
            int tempIndex = index;
            if (index > 14)
            {
                tempIndex = index % 15;
            }
            string[] colorData = { "#1d69cf", "#f49603", "#0a8800", "#d11919", "#7300ba", "#009897", "#3f5501", "#f03800", "#ff0000", "#262626", "#081a3e", "#2d1c8e", "#6a1342", "#b35e20", "#0f3a62" };
            return colorData[tempIndex];
        }

        /// <summary>
        /// which selects 0, 1 or 2 from the group's three-colour entry in the working gradient
        /// palette.
        /// </summary>
        string getGradientColor(int index, int which)
        {
            int tempIndex = index;
            if (index > 14)
            {
                tempIndex = index % 15;
            }
            return gradientColorData[tempIndex].Split(',')[which];
        }

        /// <summary>
        /// Returns the whole three-colour string of the starting gradient palette, for callers to
        /// split.
        /// </summary>
        string getStaticGradientColor(int index) {
            int tempIndex = index;
            if (index > 14)
            {
                tempIndex = index % 15;
            }
            string[] gradientColorData = { "#7dcffe,#073BFF,#1d69cf", "#ffeb07,#FD9A1A,#f49603", "#53eb00,#15B529,#0a8800", "#fe7e7e,#069FDD,#d11919", "#e384ff,#F81010,#7300ba", "#35ffcd,#32BEB8,#009897", "#d0ff2e,#8B20C8,#3f5501", "#ffc160,#BC1C1D,#f03800", "#ffb4b4,#0B7F84,#ff0000", "#bebebe,#FE6A10,#262626", "#74b7ff,#C35C12,#081a3e", "#9c8cff,#4B600A,#2d1c8e", "#ff72f0,#225481,#6a1342", "#ffe6b5,#5F5F5F,#b35e20", "#abd8ff,#3D2998,#0f3a62" };
            return gradientColorData[tempIndex];
        }

        /// <summary>
        /// Only palette slots change, so the new colour applies to whichever group draws at slot
        /// oldIndex % 15 on the next draw.
        /// </summary>
        void changeColorData(int oldIndex, int newIndex)
        {
            colorData[oldIndex % 15] = getStaticColor(newIndex);
            gradientColorData[oldIndex % 15] = getStaticGradientColor(newIndex);
        }

        //move to argb string
        string stringToArgbString(string colorStr)
        {
            // Expects "#rrggbb" and prefixes a full alpha: "#1d69cf" becomes "#FF1d69cf".
            return "#FF" + colorStr.Substring(1, 6);
        }


        //used in Silverlight method to change color style
        Color argbToColor(string myColor)
        {
            // Reads four hex byte pairs from "#AARRGGBB", in the order alpha, red, green, blue.
            // For example, "FF" becomes 255.
            return Color.FromArgb(Convert.ToByte(myColor.Substring(1, 2), 16), Convert.ToByte(myColor.Substring(3, 2), 16), Convert.ToByte(myColor.Substring(5, 2), 16), Convert.ToByte(myColor.Substring(7, 2), 16));

        }

        //build a canvas
        Canvas getCanvasBoard(String xName, int index, double top, double left, double width, double height, String color)
        {
            // The z-index of 1000 puts the picker above every chart element.
            Canvas canvasBoard = new Canvas();
            canvasBoard.SetValue(FrameworkElement.NameProperty, xName);
            canvasBoard.SetValue(Canvas.TopProperty, top);
            canvasBoard.SetValue(Canvas.LeftProperty, left);
            canvasBoard.SetValue(Canvas.ZIndexProperty, 1000);
            canvasBoard.Background = new SolidColorBrush(argbToColor(stringToArgbString(color)));
            canvasBoard.Width = width;
            canvasBoard.Height = height;

            // 16 blocks in a 4 by 4 grid at a 17-pixel pitch after 5 pixels of padding. For
            // example, i = 6 is row 1, column 2, at top 22 and left 39.
            for (int i = 0; i < 16; ++i)
            {
                int yLevel = i / 4;
                int xLevel = i % 4;
                // The name ends in the group index, "_", and the block number, which
                // colorBoardClick parses back.
                Rectangle colorBoardBlock = addPanelRectangle("small_" + xName + index + "_" +i, 5 + 17 * yLevel, 5 + 17 * xLevel, 12, 12, 3, 3, 1, getStaticGradientColor(i).Split(',')[0], getStaticGradientColor(i).Split(',')[2], canvasBoard);
                colorBoardBlock.MouseLeftButtonUp +=colorBoardClick;
                colorBoardBlock.MouseEnter += colorPanelOver;
                colorBoardBlock.MouseLeave += colorPanelOut;
            }


            // Recorded in the root list, so both clearChart and the next colorPanelClick can
            // remove it.
            nameLabelList_root.Add(xName);
            LayoutRoot.Children.Add(canvasBoard);
            return canvasBoard;
        }

        //return a Rectangle
        Rectangle getRectangle(String xName, double top, double left, double width, double height)
        {
            // Attached to no tree and recorded in no list: each caller does both. The name is set
            // so that FindName and storyboard targets can find it once it is added to the tree.
            Rectangle temp = new Rectangle();
            temp.SetValue(FrameworkElement.NameProperty, xName);
            temp.SetValue(Canvas.TopProperty, top);
            temp.SetValue(Canvas.LeftProperty, left);
            temp.Width = width;
            temp.Height = height;
            return temp;
        }

        //add a Rectange 
        void addSimpleRectangle(String xName, double top, double left, double width, double height, String color, bool includedMain)
        {
            // includedMain picks mainCanvas or LayoutRoot, and the matching name list, so
            // clearChart removes the element from the right parent.
            Rectangle temp = getRectangle(xName, top, left, width, height);
            temp.Fill = new SolidColorBrush(argbToColor(stringToArgbString(color)));
            if (includedMain)
            {
                mainCanvas.Children.Add(temp);
                nameLabelList_main.Add(xName);
            }
            else
            {
                LayoutRoot.Children.Add(temp);
                nameLabelList_root.Add(xName);
            }
        }

        //add panel Rectangle
        Rectangle addPanelRectangle(String xName, double top, double left, double width, double height, double radiusX, double radiusY, double opacity, String color1, String color2, Canvas canvas)
        {
            // Always goes into the given canvas and the panel list. The fill runs from color1 to
            // color2 at a 45° angle.
            Rectangle temp = getRectangle(xName, top, left, width, height);
            GradientStopCollection gradientColorStops = new GradientStopCollection();
            GradientStop gColorOne = new GradientStop();
            gColorOne.Color = argbToColor(stringToArgbString(color1));
            gColorOne.Offset = 0;
            GradientStop gColorTwo = new GradientStop();
            gColorTwo.Color = argbToColor(stringToArgbString(color2));
            gColorTwo.Offset = 1;
            gradientColorStops.Add(gColorOne);
            gradientColorStops.Add(gColorTwo);

            temp.Fill = new LinearGradientBrush(gradientColorStops, 45);
            temp.RadiusX = radiusX;
            temp.RadiusY = radiusY;
            temp.Opacity = opacity;
            canvas.Children.Add(temp);
            nameLabelList_panel.Add(xName);
            return temp;
        }

        //add a Rectangle with Gradient
        Rectangle addSimpleRectangleWithGradient(String xName, String toolTip, double top, double left, double width, double height, String type, String beginColor, String endColor, int zIndex, double opacity, bool includedMain)
        {
            // The tooltip carries the full value, while the bar's label is rounded.
            Rectangle temp = getRectangle(xName, top, left, width, height);
            ToolTipService.SetToolTip(temp, toolTip);

            //set gradient
            LinearGradientBrush gradient = new LinearGradientBrush();
            //bool:type
            if (type == "topToBottom")
            {
                gradient.StartPoint = new Point(0, 0);
                gradient.EndPoint = new Point(0, 1);
            }
            else
            {
                gradient.StartPoint = new Point(0, 0);
                gradient.EndPoint = new Point(1, 0);
            }
            GradientStopCollection gradientColorStops = new GradientStopCollection();
            GradientStop gColorOne = new GradientStop();
            gColorOne.Color = argbToColor(stringToArgbString(beginColor));
            gColorOne.Offset = 0;
            GradientStop gColorTwo = new GradientStop();
            gColorTwo.Color = argbToColor(stringToArgbString(endColor));
            gColorTwo.Offset = 1;
            gradientColorStops.Add(gColorOne);
            gradientColorStops.Add(gColorTwo);
            gradient.GradientStops = gradientColorStops;
            temp.Fill = gradient;

            temp.SetValue(Canvas.ZIndexProperty, zIndex);
            temp.Opacity = opacity;
            if (includedMain)
            {
                mainCanvas.Children.Add(temp);
                nameLabelList_main.Add(xName);
            }
            else
            {
                LayoutRoot.Children.Add(temp);
                nameLabelList_root.Add(xName);
            }

            return temp;
        }

        /// <summary>
        /// Same gradient and placement rules as addSimpleRectangleWithGradient, plus a skew: "X"
        /// sets AngleX, and any other string sets AngleY.
        /// </summary>
        Rectangle addTransformRectangleWithGradient(String xName, double top, double left, double width, double height, String type, String beginColor, String endColor, int zIndex, double opacity, String TransformType, int angel, bool includedMain)
        {

            Rectangle temp = getRectangle(xName, top, left, width, height);

            //set gradient
            LinearGradientBrush gradient = new LinearGradientBrush();
            //bool:type
            if (type == "topToBottom")
            {
                gradient.StartPoint = new Point(0, 0);
                gradient.EndPoint = new Point(0, 1);
            }
            else
            {
                gradient.StartPoint = new Point(0, 0);
                gradient.EndPoint = new Point(1, 0);
            }
            GradientStopCollection gradientColorStops = new GradientStopCollection();
            GradientStop gColorOne = new GradientStop();
            gColorOne.Color = argbToColor(stringToArgbString(beginColor));
            gColorOne.Offset = 0;
            GradientStop gColorTwo = new GradientStop();
            gColorTwo.Color = argbToColor(stringToArgbString(endColor));
            gColorTwo.Offset = 1;
            gradientColorStops.Add(gColorOne);
            gradientColorStops.Add(gColorTwo);
            gradient.GradientStops = gradientColorStops;
            temp.Fill = gradient;

            temp.SetValue(Canvas.ZIndexProperty, zIndex);
            temp.Opacity = opacity;

            //set skew transform
            SkewTransform skew = new SkewTransform();
            //string:TransformType X or Y
            if (TransformType == "X")
            {
                skew.AngleX = angel;
            }
            else
            {
                skew.AngleY = angel;
            }
            // The skew applies around the element's top-left corner, which stays in place.
            temp.SetValue(Canvas.RenderTransformProperty, skew);

            if (includedMain)
            {
                mainCanvas.Children.Add(temp);
                nameLabelList_main.Add(xName);
            }
            else
            {
                LayoutRoot.Children.Add(temp);
                nameLabelList_root.Add(xName);
            }

            return temp;
        }

        //add a line
        void addLine(String xName, double X1, double Y1, double X2, double Y2, String stroke, int thickness, int opacity, bool includedMain)
        {
            Line temp = new Line();
            temp.SetValue(FrameworkElement.NameProperty, xName);
            // Every end point is shifted by half a pixel, so callers pass whole-pixel positions
            // and a one-pixel stroke covers a single row or column of pixels.
            temp.X1 = X1 + 0.5;
            temp.Y1 = Y1 + 0.5;
            temp.X2 = X2 + 0.5;
            temp.Y2 = Y2 + 0.5;
            temp.Stroke = new SolidColorBrush(argbToColor(stringToArgbString(stroke)));
            temp.StrokeThickness = thickness;
            // opacity is an int, so these lines start either hidden (0) or fully shown (1).
            temp.Opacity = opacity;
            if (includedMain)
            {
                mainCanvas.Children.Add(temp);
                nameLabelList_main.Add(xName);
            }
            else
            {
                LayoutRoot.Children.Add(temp);
                nameLabelList_root.Add(xName);
            }
        }

        //add a dash line
        void addDashLine(String xName, double X1, double Y1, double X2, double Y2, String stroke, double strokeDashArr, double thickness, int zIndex, int opacity, bool includedMain)
        {
            Line temp = new Line();
            temp.SetValue(FrameworkElement.NameProperty, xName);
            temp.X1 = X1 + 0.5;
            temp.Y1 = Y1 + 0.5;
            temp.X2 = X2 + 0.5;
            temp.Y2 = Y2 + 0.5;
            temp.Stroke = new SolidColorBrush(argbToColor(stringToArgbString(stroke)));
            // A single dash value makes dashes and gaps the same length, in units of the stroke
            // thickness.
            DoubleCollection doubleWhiteSpace = new DoubleCollection();
            doubleWhiteSpace.Add(strokeDashArr);
            temp.StrokeDashArray = doubleWhiteSpace;
            temp.StrokeThickness = thickness;
            temp.Opacity = opacity;
            temp.SetValue(Canvas.ZIndexProperty, zIndex);

            if (includedMain)
            {
                mainCanvas.Children.Add(temp);
                nameLabelList_main.Add(xName);
            }
            else
            {
                LayoutRoot.Children.Add(temp);
                nameLabelList_root.Add(xName);
            }
        }

        //Build a text block
        TextBlock getTextBlock(String xName, String textStr, double top, double left, String color, int fontSize, int opacity, int zIndex, bool isBold)
        {
            // Attached to nothing. opacity is an int, so text starts at 0 or 1. Text colours must
            // be "#rrggbb".
            TextBlock temp = new TextBlock();
            temp.SetValue(FrameworkElement.NameProperty, xName);
            temp.Text = textStr;
            temp.SetValue(Canvas.TopProperty, top);
            temp.SetValue(Canvas.LeftProperty, left);
            temp.Foreground = new SolidColorBrush(argbToColor(stringToArgbString(color)));
            temp.FontSize = fontSize;
            temp.Opacity = opacity;
            temp.SetValue(Canvas.ZIndexProperty, zIndex);
            if (isBold)
            {
                temp.SetValue(TextBlock.FontWeightProperty, FontWeights.SemiBold);
            }
            return temp;
        }

        //add a text block
        void addTextBlock(String xName, String textStr, double top, double left, String color, int fontSize, int opacity, int zIndex, bool isBold, bool includedMain)
        {
            // Same placement rule as the other add helpers: mainCanvas or LayoutRoot, recorded in
            // the matching list.
            TextBlock temp = getTextBlock(xName, textStr, top, left, color, fontSize, opacity, zIndex, isBold);
            if (includedMain)
            {
                mainCanvas.Children.Add(temp);
                nameLabelList_main.Add(xName);
            }
            else
            {
                LayoutRoot.Children.Add(temp);
                nameLabelList_root.Add(xName);
            }
        }

        /// <summary>
        /// A fixed width with wrapping makes the alignment take effect inside that width. The y
        /// labels use 35 pixels, aligned right against the axis.
        /// </summary>
        void addWidthText(String xName, String textStr, double top, double left, String color, int fontSize, int opacity, int zIndex, bool isBold, double width, TextAlignment align, bool includedMain)
        {
            TextBlock temp = getTextBlock(xName, textStr, top, left, color, fontSize, opacity, zIndex, isBold);
            temp.Width = width;
            temp.MaxWidth = width;
            temp.TextAlignment = align;
            temp.TextWrapping = TextWrapping.Wrap;
            if (includedMain)
            {
                mainCanvas.Children.Add(temp);
                nameLabelList_main.Add(xName);
            }
            else
            {
                LayoutRoot.Children.Add(temp);
                nameLabelList_root.Add(xName);
            }
        }

        /// <summary>
        /// Like addWidthText, but the text is skewed -45° along X.
        /// </summary>
        void addAngleWidthText(String xName, String textStr, double top, double left, String color, int fontSize, int opacity, int zIndex, bool isBold, double width, TextAlignment align, bool includedMain)
        {
            TextBlock temp = getTextBlock(xName, textStr, top, left, color, fontSize, opacity, zIndex, isBold);
            temp.Width = width;
            temp.MaxWidth = width;
            temp.TextAlignment = align;
            temp.TextWrapping = TextWrapping.Wrap;

            SkewTransform skew = new SkewTransform();
            skew.AngleX = -45;
            temp.SetValue(Canvas.RenderTransformProperty, skew);

            if (includedMain)
            {
                mainCanvas.Children.Add(temp);
                nameLabelList_main.Add(xName);
            }
            else
            {
                LayoutRoot.Children.Add(temp);
                nameLabelList_root.Add(xName);
            }
        }

        /// <summary>
        /// Goes into the given canvas and the panel list. The tooltip carries the full text when
        /// the shown text is shortened.
        /// </summary>
        void addPanelText(String xName, String textStr, string toolTip, double top, double left, String color, int fontSize, int opacity, int zIndex, double width, TextAlignment align, Canvas canvas)
        {
            TextBlock temp = getTextBlock(xName, textStr, top, left, color, fontSize, opacity, zIndex, false);
            temp.Width = width;
            temp.MaxWidth = width;
            temp.TextAlignment = align;
            temp.TextWrapping = TextWrapping.Wrap;
            ToolTipService.SetToolTip(temp, toolTip);
            canvas.Children.Add(temp);
            nameLabelList_panel.Add(xName);
        }

        /// <summary>
        /// The rotation turns around the text's top-left corner. 90° makes the bottom labels run
        /// downward from their anchor.
        /// </summary>
        void addRotateTextBlock(String xName, String textStr, String toolTip, double top, double left, String color, int fontSize, int opacity, int angel, int zIndex, bool isBold, bool includedMain)
        {
            TextBlock temp = getTextBlock(xName, textStr, top, left, color, fontSize, opacity, zIndex, isBold);
            ToolTipService.SetToolTip(temp, toolTip);


            RotateTransform rotate = new RotateTransform();
            rotate.Angle = angel;
            temp.SetValue(Canvas.RenderTransformProperty, rotate);

            if (includedMain)
            {
                mainCanvas.Children.Add(temp);
                nameLabelList_main.Add(xName);
            }
            else
            {
                LayoutRoot.Children.Add(temp);
                nameLabelList_root.Add(xName);
            }
        }

        //add a ellipse
        Ellipse addEllipse(String xName, double top, double left, double width, double height, int strokeThick, String color, int opacity, int zIndex, bool includedMain)
        {
            // The fill is always white, and enterEvtEll and leaveEvtEll switch it on hover.
            Ellipse temp = new Ellipse();
            temp.SetValue(FrameworkElement.NameProperty, xName);
            temp.SetValue(Canvas.TopProperty, top);
            temp.SetValue(Canvas.LeftProperty, left);
            temp.Width = width;
            temp.Height = height;
            temp.StrokeThickness = strokeThick;
            temp.Stroke = new SolidColorBrush(argbToColor(stringToArgbString(color)));
            temp.Fill = new SolidColorBrush(Colors.White);
            temp.Opacity = opacity;
            temp.SetValue(Canvas.ZIndexProperty, zIndex);
            if (includedMain)
            {
                mainCanvas.Children.Add(temp);
                nameLabelList_main.Add(xName);
            }
            else
            {
                LayoutRoot.Children.Add(temp);
                nameLabelList_root.Add(xName);
            }

            return temp;
        }

        //Build a image
        Image addImage(String xName, String imageUrl, double top, double left, double height, double width, int zIndex)
        {
            // Always added to LayoutRoot and the root list. The file is loaded from the "Image/"
            // folder relative to the application.
            Image temp = new Image();
            temp.SetValue(FrameworkElement.NameProperty, xName);
            temp.Source = new BitmapImage(new Uri("Image/" + imageUrl, UriKind.Relative));
            temp.Height = height;
            temp.Width = width;
            temp.SetValue(Canvas.TopProperty, top);
            temp.SetValue(Canvas.LeftProperty, left);
            temp.SetValue(Canvas.ZIndexProperty, zIndex);
            LayoutRoot.Children.Add(temp);
            nameLabelList_root.Add(xName);
            return temp;
        }

        //add a animation 
        void bandAnimation(String target, double form, double to, string property, double begin, double duration)
        {
            // Targets an element by name, so an element with that name must exist in the tree when
            // the storyboard begins.
            DoubleAnimation tempAni1 = new DoubleAnimation();
            Storyboard.SetTargetName(tempAni1, target);
            // Setting both From and To makes each animation play from a fixed start, whatever the
            // property's value is at that moment.
            tempAni1.From = form;
            tempAni1.To = to;
            // The property string is wrapped in parentheses, so "Canvas.Top" becomes the
            // attached-property path "(Canvas.Top)".
            Storyboard.SetTargetProperty(tempAni1, new PropertyPath("(" + property + ")"));
            tempAni1.BeginTime = TimeSpan.FromSeconds(begin);
            tempAni1.Duration = new Duration(TimeSpan.FromSeconds(duration));
            LayoutAnimation.Children.Add(tempAni1);
            // Recorded so clearChart can take exactly these animations out of the shared
            // storyboard.
            aniLabelList.Add(tempAni1);
            
        }

        /// <summary>
        /// Japanese allows half as many characters, e.g. 10 becomes 5; any other language allows
        /// len.
        /// </summary>
        string getLimitTitle(string oldTitle, int len)
        {
            // For example, with len 10, "Site Collection" becomes "Site Colle..." and a
            // 10-character Japanese title keeps its first 5 characters plus "...".
            string tempStr = "";
            if (currentLanguage != "ja")
            {
                if (oldTitle.Length <= len)
                    tempStr = oldTitle;
                else
                {
                    tempStr = oldTitle.Substring(0, len) + "...";
                }
            }
            if (currentLanguage == "ja")
            {
                if (oldTitle.Length <= len/2)
                    tempStr = oldTitle;
                else
                {
                    tempStr = oldTitle.Substring(0, len/2) + "...";
                }
            }
            return tempStr;
        }
    }
}
