/*
 * A Silverlight user control that draws an animated pie chart with a scrollable legend, driven
 * entirely from page script. Script first stores the language, titles, labels, unit and a
 * comma-separated value string through the scriptable setters, then calls draw. draw clears the
 * previous chart, turns the values into fractions and builds one wedge path per value, with intro
 * animations on the shared LayoutAnimation storyboard and per-wedge pull-out storyboards kept as
 * page resources. Every created element's name is recorded so clearAll can find and remove it on
 * the next draw, and the event handlers recover a wedge or legend index by parsing it back out of
 * the sender's name. Clicking a wedge or legend entry raises a scriptable event carrying that
 * index.
 */
namespace GarreLin
{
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

    public partial class Page : UserControl
    {

        /// <summary>
        /// Only the value "ja" changes behaviour: getLimitTitle then halves the length limit of
        /// legend text.
        /// </summary>
        private String currentLanguage = "en";
        /// <summary>
        /// Comma-separated; draw turns each piece into its own text line beside the chart.
        /// </summary>
        private String otherTitle = "";
        /// <summary>
        /// Comma-separated legend names; entry i is paired with value i of dataList and colour i of
        /// the palette.
        /// </summary>
        private String labelList = "";
        private String unit = "";
        /// <summary>
        /// Comma-separated numbers, parsed with the invariant culture by draw.
        /// </summary>
        private String dataList = "";
        /// <summary>
        /// Rebuilt by each draw as the comma-joined palette colours, one per value, so script can
        /// match its own display to the wedges.
        /// </summary>
        private String colorUsedData = "";
        /// <summary>
        /// The wedge geometry is built around (0,0) and placed at pieLeft/pieTop, so (75, 98) on
        /// the canvas is the pie's centre.
        /// </summary>
        private double radius = 55;                         //饼图半径
        private double pieTop = 98;                         
        private double pieLeft = 75;
        /// <summary>
        /// Count of values from the last draw; pieClick walks this many wedges.
        /// </summary>
        private int dataLength = 0;                        //饼图所包含的 数据的 个数       
        /// <summary>
        /// Fractions of the total, in data order; they sum to 1 unless every value is zero or the
        /// total is not positive, when all are 0.
        /// </summary>
        private List<double> perList = new List<double>();  //  存储转化为 百分比后的 数据

        /// <summary>
        /// Names of legend dots and texts added to labelArea, looked up by clearChart to remove
        /// them.
        /// </summary>
        private List<String> nameLabelList_rightLabel = new List<String>();
        /// <summary>
        /// Names of elements added directly to LayoutRoot, looked up by clearChart to remove them.
        /// </summary>
        private List<String> nameLabelList_root = new List<String>();
        /// <summary>
        /// Resource keys of the wedge storyboards, used by clearResouce to take them out of
        /// Resources.
        /// </summary>
        private List<String> resourceList = new List<String>();


        /// <summary>
        /// One flag per wedge, true while that wedge is pulled out from the centre.
        /// </summary>
        private List<bool> clickFlag = new List<bool>();                        //是否是第一次被点击的标志


        /// <summary>
        /// Animations this code added to LayoutAnimation, so clearChart can detach exactly these.
        /// </summary>
        private List<DoubleAnimation> aniLabelList = new List<DoubleAnimation>();  //存储整体动画


        /// <summary>
        /// Indexed by wedge number; each entry moves its wedge outwards.
        /// </summary>
        private List<Storyboard> storyboardList_selected = new List<Storyboard>();     //存放选中动画
        /// <summary>
        /// Indexed by wedge number; each entry moves its wedge back to the centre.
        /// </summary>
        private List<Storyboard> storyboardList_unselected = new List<Storyboard>();     //存放未选中动画

        /// <summary>
        /// Translate animations of every selected storyboard, across all wedges, so clearResouce
        /// can detach them.
        /// </summary>
        private List<DoubleAnimation> animationList_selected = new List<DoubleAnimation>();
        private List<DoubleAnimation> animationList_unselected = new List<DoubleAnimation>();


        /// <summary>
        /// The storyboard of the page's resources, under its key (WPF makes no field of a resource's name).
        /// </summary>
        private Storyboard LayoutAnimation
        {
            get { return (Storyboard)LayoutRoot.Resources["LayoutAnimation"]; }
        }

        public Page()
        {
            // Loads the XAML first, so LayoutRoot, labelArea, labelContainer, topTitle and
            // dataDisplay exist before script can call in.
            this.InitializeComponent();

            // Page script reaches this control through the name "MELLATRASrc".
            System.Windows.Browser.HtmlPage.RegisterScriptableObject("MELLATRASrc", this);

        }


        /// <summary>
        /// The setters below only store their values; nothing is redrawn until script calls draw.
        /// </summary>
        [ScriptableMember]
        public void setLanguage(String language)
        {
            this.currentLanguage = language;
        }

        [ScriptableMember]
        public void setTopTitle(String topTitle)
        {
            // Unlike the other setters this writes straight to the XAML text block, so it shows at
            // once without draw.
            this.topTitle.Text = topTitle;
        }
        [ScriptableMember]
        public String getTopTitle()
        {
            return this.topTitle.Text;
        }

        [ScriptableMember]
        public void setOtherTitle(String otherTitle)
        {
            this.otherTitle = otherTitle;
        }

        [ScriptableMember]
        public void setLabelList(String label)
        {
            this.labelList = label;
        }
        [ScriptableMember]
        public String getLabelList()
        {
            return this.labelList;
        }
        /// <summary>
        /// Empty until the first draw has run.
        /// </summary>
        [ScriptableMember]
        public String getColorData()
        {
            return this.colorUsedData;
        }

        [ScriptableMember]
        public void setUnit(String unit)
        {
            this.unit = unit;
        }

        [ScriptableMember]
        public void setDataList(String data)
        {
            this.dataList = data;
        }
        [ScriptableMember]
        public void draw()
        {
            // Removes the elements and storyboard resources of a previous draw first, because the
            // same names such as "pie_0" and resource keys "0" and "un0" are created again below.
            clearAll();

            /* 解析标签数据 */
            String[] labelListKeys = labelList.Split(new char[] { ',' });
            // Split always returns at least one piece, so an empty string still yields one empty
            // title line, and data below always holds at least one value or the parse has thrown.
            String[] otherTitleKeys = otherTitle.Split(new char[] { ',' });

            /* 解析数据列表 */
            String[] valuesListKeys = dataList.Split(new char[] { ',' });

            List<double> data = new List<double>();

            /* 读取数据列表 */
            for (int i = 0; i < valuesListKeys.Length; i++)
            {
                // Values are parsed with the invariant culture. A bad value throws after clearAll
                // has already emptied the chart.
                data.Add(Double.Parse((valuesListKeys[i]), CultureInfo.InvariantCulture));
            }

            // For values 1 and 3 the fractions are 0.25 and 0.75.
            perList = getPercent(data);//存储被转化为百分比的 数据  并且与 pie Name 相对应
            //*********      设置element     读取数据并完成对界面展示元素的定义

            //添加其他标题
            for (int i = 0; i < otherTitleKeys.Length; i++)
            {
                // Each title line sits 12 px below the last, at tops 15, 27, 39 and so on, at left
                // 138 and 100 px wide.
                addWidthText("otherTitle_" + i, otherTitleKeys[i], 15 + 12 * i, 138, "#000000", 9, 1, 10, false, 100, TextAlignment.Left);
            }


            dataLength = data.Count;

            // For two values this becomes "#1d69cf,#f49603"; data is never empty here, so there is
            // always a trailing comma for the trim to remove.
            colorUsedData = "";
            for (int i = 0; i < dataLength; i++)
            {
                colorUsedData += getColor(i) + ",";
            }
            colorUsedData = colorUsedData.Substring(0, colorUsedData.Length - 1);

            bool onlyOneData = false;
            bool notData = false;
            // Counts non-zero values (negative ones included); effeSubType ends as the index of
            // the last non-zero value.
            int dataEffectiveLength = 0;
            int effeSubType = -1;

            for (int i = 0; i < data.Count; i++)
            {
                if (data[i] != 0)
                {
                    dataEffectiveLength++;
                    effeSubType = i;

                }

            }
            if (dataEffectiveLength == 1)
            {
                onlyOneData = true;
            }
            else if (dataEffectiveLength == 0)
            {
                notData = true;
            }



            // A single arc whose start and end points meet draws nothing, and that is what a wedge
            // of fraction 1 or of all-zero data gives, so these cases draw the whole disc as two
            // half circles: top (0,-r) clockwise to bottom (0,r) for the right half and back for
            // the left.
            if (notData)
            {
                //添加无数据时的路径
                addCriPath("allpie_right", pieTop, pieLeft, "#555555", "#000000", 0, -radius, 0, radius, 0, 0, radius, true);
                addCriPath("allpie_left", pieTop, pieLeft, "#555555", "#000000", 0, radius, 0, -radius, 0, 0, radius, true);


            }
            else if (data.Count == 1)
            {
                //添加仅一类数据时的路径
                addCriPath("allpie_right", pieTop, pieLeft, getColor(0), "#000000", 0, -radius, 0, radius, 0, 0, radius, true);
                addCriPath("allpie_left", pieTop, pieLeft, getColor(0), "#000000", 0, radius, 0, -radius, 0, 0, radius, true);
            }
            else if (onlyOneData)
            {
                //添加仅一类数据时的路径
                addCriPath("allpie_right", pieTop, pieLeft, getColor(effeSubType), "#000000", 0, -radius, 0, radius, 0, 0, radius, true);
                addCriPath("allpie_left", pieTop, pieLeft, getColor(effeSubType), "#000000", 0, radius, 0, -radius, 0, 0, radius, true);

            }


            // Angles run clockwise from twelve o'clock: a point at fraction f of the turn is
            // (r·sin 2πf, −r·cos 2πf), with y growing downwards. For fractions 0.25 and 0.75 with
            // r 55, wedge 0 runs from (0,−55) to (55,0) and wedge 1 from (55,0) back to (0,−55).
            double lastPieSum = 0;
            for (int i = 0; i < data.Count; i++)
            {

                double beginX = radius * Math.Sin(lastPieSum * 2 * Math.PI);
                double beginY = -radius * Math.Cos(lastPieSum * 2 * Math.PI);
                // Pull-out offset along the wedge's middle angle, of length 10 − 10·fraction: a
                // 0.25 wedge moves 7.5 px towards 45°, about (5.30, −5.30), and a wedge covering
                // the whole pie does not move.
                double arcX = ((double)10 - perList[i] * 10) * Math.Sin((lastPieSum + perList[i] / 2) * 2 * Math.PI);
                double arcY = -((double)10 - perList[i] * 10) * Math.Cos((lastPieSum + perList[i] / 2) * 2 * Math.PI);
                lastPieSum += perList[i];
                double endX = radius * Math.Sin(lastPieSum * 2 * Math.PI);
                double endY = -radius * Math.Cos(lastPieSum * 2 * Math.PI);

                /* 添加饼状图， 用于展示饼状图 */
                Path newPath = this.addCriPath("pie_" + i, pieTop, pieLeft, getColor(i), "#000000", beginX, beginY, endX, endY, 0, 0, radius, perList[i] > 0.5);

                /* 添加角度、位移、缩放 几何变化量 */ 
                TransformGroup newTransform = new TransformGroup();
                // The group applies translate, then rotate, then scale; rotation and scale act
                // about (0,0), the pie centre. Starting at −360° and scale 0 keeps each wedge
                // invisible until LayoutAnimation runs.
                newTransform.Children.Add(addTranslate("pie_translate_" + i, 0, 0));
                newTransform.Children.Add(addRotate("pie_rotate_" + i, -360));
                newTransform.Children.Add(addScale("pie_scale_" + i, 0, 0, 0, 0));
                newPath.RenderTransform = newTransform;

                /* 添加 角度、位移、缩放 动画 */
                bandAnimation("pie_rotate_" + i, -360, 0, "RotateTransform.Angle", 0, 0.5);
                bandAnimation("pie_scale_" + i, 0, 1, "ScaleTransform.ScaleX", 0, 0.5);
                bandAnimation("pie_scale_" + i, 0, 1, "ScaleTransform.ScaleY", 0, 0.5);

                newPath.MouseLeftButtonUp += new MouseButtonEventHandler(pieClick);
                newPath.MouseEnter += new MouseEventHandler(pieEnter);

                /* 添加动态组 */
                storyboardList_selected.Add(this.addStoryboard("pie_selected_" + i, i + ""));
                storyboardList_unselected.Add(this.addStoryboard("pie_unselected_" + i, "un" + i));

                /* 添加动作 */
                bandAnimation("pie_translate_" + i, storyboardList_selected[i], animationList_selected, 0, arcX, "TranslateTransform.X", 0, 0.3);
                bandAnimation("pie_translate_" + i, storyboardList_selected[i], animationList_selected, 0, arcY, "TranslateTransform.Y", 0, 0.3);
                bandAnimation("pie_translate_" + i, storyboardList_unselected[i], animationList_unselected, arcX, 0, "TranslateTransform.X", 0, 0.3);
                bandAnimation("pie_translate_" + i, storyboardList_unselected[i], animationList_unselected, arcY, 0, "TranslateTransform.Y", 0, 0.3);



                // Every wedge starts pushed in.
                clickFlag.Add(false);
            }


            //将数据图例添加至界面
            Image downBtu = addImage("downBtu_" + labelListKeys.Length, "downBtu_out.png", 125, 250, 8, 16, 10);
            Image upBtu = addImage("upBtu_" + labelListKeys.Length, "upBtu_out.png", 75, 250, 8, 16, 10);
            downBtu.MouseEnter += new MouseEventHandler(downBtuOver);
            downBtu.MouseLeave += new MouseEventHandler(downBtuOut);
            upBtu.MouseEnter += new MouseEventHandler(upBtuOver);
            upBtu.MouseLeave += new MouseEventHandler(upBtuOut);
            downBtu.MouseLeftButtonUp += new MouseButtonEventHandler(downBtuClick);
            upBtu.MouseLeftButtonUp += new MouseButtonEventHandler(upBtuClick);


            // With seven labels or fewer both scroll buttons are hidden; downBtuClick uses the
            // same figure of seven visible rows.
            if (!(labelListKeys.Length > 7))
            {
                downBtu.Visibility = Visibility.Collapsed;
                upBtu.Visibility = Visibility.Collapsed;
            }
            if (this.labelContainer.VerticalOffset == 0)
            {
                upBtu.Visibility = Visibility.Collapsed;
            }
            // Sets the legend canvas to 18 px per label (10 labels give 180) through a zero-length
            // animation that applies when LayoutAnimation begins and is detached again in
            // clearChart.
            bandAnimation("labelArea", 0, 18 * labelListKeys.Length, "Canvas.Height", 0, 0);

            for (int i = 0; i < labelListKeys.Length; i++)
            {
                // Legend rows are 18 px apart; the text sits 3 px above its dot to line up with
                // it.
                addEllipse("dataEllipse_" + i, 18 * i, 0, 10, 10, getColor(i), 1, "#000000", 1, 10, labelArea);



                // data[i] is read for each label, so labelList must not have more entries than
                // dataList. The shown text is cut to 15 characters (7 for "ja"), while the tooltip
                // keeps the full text.
                String ts1 = getLimitTitle(labelListKeys[i] + ":" + data[i] + this.unit, 15);
                String ts2 = labelListKeys[i] + ":" + data[i] + this.unit;
                //添加数据图例标题
                TextBlock dataLabelTb = addLabelText("dataLabel_" + i, ts1, ts2, 18 * i - 3, 12, "#000000", 10, 1, 10, false, 100, TextAlignment.Left, labelArea);
                dataLabelTb.MouseLeftButtonUp += new MouseButtonEventHandler(labelClick);
                dataLabelTb.MouseEnter += new MouseEventHandler(labelEnter);
                dataLabelTb.MouseLeave += new MouseEventHandler(labelLeave);

            }



            // Starts the wedge intros and the legend height change together.
            LayoutAnimation.Begin();

        }

        /* 从页面上清除已设置样式动画的名称数组，并且将所有动画存在的资源释放 */
        [ScriptableMember]
        public void clearAll()
        {
            // Elements and their animations go first, then the wedge storyboards and their
            // resource keys.
            clearChart();
            clearResouce();
        }

        public void clearChart()
        {

            // Only animations recorded in aniLabelList are removed, so any animation declared with
            // LayoutAnimation in XAML stays in it.
            this.LayoutAnimation.Stop();
            int tn = aniLabelList.Count;
            for (int ti = 0; ti < tn; ti++)
            {
                this.LayoutAnimation.Children.Remove(aniLabelList[ti]);
            }

            int cn = nameLabelList_root.Count;
            for (int ci = 0; ci < cn; ci++)
            {
                // Elements are found again by their recorded names.
                this.LayoutRoot.Children.Remove((UIElement)(this.LayoutRoot.FindName(nameLabelList_root[ci])));
            }
            int an = nameLabelList_rightLabel.Count;
            for (int ai = 0; ai < an; ai++)
            {
                this.labelArea.Children.Remove((UIElement)(this.labelArea.FindName(nameLabelList_rightLabel[ai])));
            }


            aniLabelList.Clear();     //存储元素状态所用到的 动画  
            nameLabelList_root.Clear();    //存储在 root 上添加的 element 的名称  
        }

        public void clearResouce()
        {

            // The animation lists mix the animations of all wedges, so each storyboard is tried
            // against the whole list and only its own children are actually removed.
            int sn1 = storyboardList_selected.Count;
            for (int sn1i = 0; sn1i < sn1; sn1i++)
            {
                storyboardList_selected[sn1i].Stop();
                for (int sn11i = 0; sn11i < animationList_selected.Count; sn11i++)
                {
                    storyboardList_selected[sn1i].Children.Remove(animationList_selected[sn11i]);
                }
            }
            int sn2 = storyboardList_unselected.Count;
            for (int sn1i = 0; sn1i < sn1; sn1i++)
            {
                storyboardList_unselected[sn1i].Stop();
                for (int sn11i = 0; sn11i < animationList_unselected.Count; sn11i++)
                {
                    storyboardList_unselected[sn1i].Children.Remove(animationList_unselected[sn11i]);
                }
            }


            // Takes the storyboards out of Resources by key, so the next draw can add the same
            // keys again.
            int rn = resourceList.Count;
            for (int rni = 0; rni < rn; rni++)
            {
                Resources.Remove(resourceList[rni]);
            }

            storyboardList_unselected.Clear();//存放未选中动画列表
            storyboardList_selected.Clear();//存放选中动画列表
            clickFlag.Clear();

        }

        private void pieClick(object sender, MouseButtonEventArgs e)
        {
            Path currentPath = sender as Path;
            // A name such as "pie_12" gives index 12 after the four-character prefix.
            int thisIndex = int.Parse(currentPath.Name.Substring(4, currentPath.Name.Length - 4));



            // Every other wedge is pushed in: a moved one plays its return storyboard, one still
            // at the centre has its translate set to zero directly, and its flag is cleared either
            // way.
            for (int i = 0; i < dataLength; i++)
            {
                Path tempPath = (Path)(this.LayoutRoot.FindName("pie_" + i));
                // The translate is found through its own name, the one given by addTranslate.
                TranslateTransform ct = (TranslateTransform)(tempPath.FindName("pie_translate_" + i));


                if (i != thisIndex)
                {
                    if (ct.X != 0)
                    {

                        this.storyboardList_unselected[i].Begin();//执行动作

                    }
                    else
                    {
                        //为避免时间静止时过程可能仍未执行，
                        //需直接取消不检验被执行的动作
                        ct.X = 0;
                        ct.Y = 0;
                    }
                    clickFlag[i] = false;


                }


            }

            // Toggles the clicked wedge: the first click pulls it out, tells script its index and
            // shows its share in its own colour, 0.25 shows "25.00%"; the second click pushes it
            // back and clears the readout.
            if (!clickFlag[thisIndex])
            {
                this.storyboardList_selected[thisIndex].Begin();//执行动作

                cs_clickEvent(thisIndex);

                clickFlag[thisIndex] = true;

                this.dataDisplay.Text = (perList[thisIndex] * 100).ToString("0.00") + "%";
                this.dataDisplay.Foreground = new SolidColorBrush(argbToColor(stringToArgbString(getColor(thisIndex))));
            }
            else
            {
                this.storyboardList_unselected[thisIndex].Begin();//执行动作
                clickFlag[thisIndex] = false;
                this.dataDisplay.Text = "";
            }

        }

        private void pieEnter(object sender, MouseEventArgs e)
        {
            Path currentPath = sender as Path;
            // Sets only the hand cursor, which the element shows just while the pointer is over
            // it.
            currentPath.Cursor = Cursors.Hand;

        }

        private void downBtuOver(object sender, MouseEventArgs e)
        {
            Image currentB = (Image)sender;
            currentB.Cursor = Cursors.Hand;
            // Hover swaps in the highlighted image; the leave handlers below put back the normal
            // one.
            currentB.Source = new BitmapImage(new System.Uri("Image/downBtu_over.png", System.UriKind.Relative));

        }
        private void downBtuOut(object sender, MouseEventArgs e)
        {
            Image currentB = (Image)sender;
            currentB.Source = new BitmapImage(new System.Uri("Image/downBtu_out.png", System.UriKind.Relative));

        }
        private void upBtuOver(object sender, MouseEventArgs e)
        {
            Image currentB = (Image)sender;
            currentB.Cursor = Cursors.Hand;
            currentB.Source = new BitmapImage(new System.Uri("Image/upBtu_over.png", System.UriKind.Relative));
        }
        private void upBtuOut(object sender, MouseEventArgs e)
        {
            Image currentB = (Image)sender;
            currentB.Source = new BitmapImage(new System.Uri("Image/upBtu_out.png", System.UriKind.Relative));
        }

        private void downBtuClick(object sender, MouseButtonEventArgs e)
        {
            double offsetValue = this.labelContainer.VerticalOffset;
            Image currentB = (Image)sender;
            // Drops the eight-character "downBtu_" prefix to get the legend count, then finds the
            // matching up button.
            String obj = currentB.Name.Substring(8, currentB.Name.Length - 8);
            Image btu = (Image)(this.LayoutRoot.FindName("upBtu_" + obj));
            // Hides itself one step before the bottom: for 10 labels this is offset 18·3 − 18 =
            // 36, after which the scroll below reaches 54, where the last of seven visible rows is
            // the tenth label. Exact comparison works because offsets only change in steps of 18.
            if (offsetValue == 18 * (int.Parse(obj) - 7) - 18)
            {
                currentB.Visibility = Visibility.Collapsed;
                // Resets the image so the button is not highlighted when it shows again.
                currentB.Source = new BitmapImage(new System.Uri("Image/downBtu_out.png", System.UriKind.Relative));
            }
            if (btu.Visibility == Visibility.Collapsed)
            {
                btu.Visibility = Visibility.Visible;
            }
            // Scrolling one legend row of 18 px.
            this.labelContainer.ScrollToVerticalOffset(offsetValue + 18);

        }

        private void upBtuClick(object sender, MouseButtonEventArgs e)
        {
            double offsetValue = this.labelContainer.VerticalOffset;
            Image currentB = (Image)sender;
            // Drops the six-character "upBtu_" prefix to get the legend count.
            String obj = currentB.Name.Substring(6, currentB.Name.Length - 6);
            Image btu = (Image)(this.LayoutRoot.FindName("downBtu_" + obj));
            // At offset 18 this click scrolls to the top, so the up button hides itself.
            if (offsetValue == 18)
            {
                currentB.Visibility = Visibility.Collapsed;
                currentB.Source = new BitmapImage(new System.Uri("Image/upBtu_out.png", System.UriKind.Relative));
            }
            if (btu.Visibility == Visibility.Collapsed)
            {
                btu.Visibility = Visibility.Visible;
            }
            this.labelContainer.ScrollToVerticalOffset(offsetValue - 18);

        }

        private void labelEnter(object sender, MouseEventArgs e)
        {
            TextBlock currentTb = sender as TextBlock;
            // A name such as "dataLabel_3" gives index 3 after the ten-character prefix.
            int index = int.Parse(currentTb.Name.Substring(10, currentTb.Name.Length - 10));
            currentTb.FontWeight = FontWeights.Bold;
            currentTb.Cursor = Cursors.Hand;
            // Shows the share and colour of the matching wedge without moving it.
            this.dataDisplay.Text = (perList[index] * 100).ToString("0.00") + "%";
            this.dataDisplay.Foreground = new SolidColorBrush(argbToColor(stringToArgbString(getColor(index))));
        }
        private void labelLeave(object sender, MouseEventArgs e)
        {
            TextBlock currentTb = sender as TextBlock;
            currentTb.FontWeight = FontWeights.Normal;
            // Clears the readout, including one set by a wedge click.
            this.dataDisplay.Text = "";
        }

        private void labelClick(object sender, MouseButtonEventArgs e)
        {
            TextBlock currentTb = sender as TextBlock;
            int index = int.Parse(currentTb.Name.Substring(10, currentTb.Name.Length - 10));
            // Only tells script of the index; the wedge itself is not pulled out.
            cs_clickEvent(index);
        }

        //函数类
        #region

        //向javascript发送消息,cs_clickEvent_callHandler传递参数 sliderIndex
        [ScriptableMember]
        public event EventHandler cs_clickEvent_callHandler;
        /// <summary>
        /// The index is sent as the handler's sender, so script receives the number as the first
        /// argument; with no subscriber nothing happens.
        /// </summary>
        private void cs_clickEvent(int sliderIndex)
        {
            if (cs_clickEvent_callHandler != null)
            {
                cs_clickEvent_callHandler(sliderIndex, EventArgs.Empty);
            }
        }

        //设置弧线段方法
        private ArcSegment addArcSegment(double arriveX, double arriveY, bool beyondHalf, double radius)
        {

            // A circular arc of the given radius, swept clockwise to match angles that grow
            // clockwise from the top; the large-arc flag picks the longer of the two possible
            // arcs.
            ArcSegment arcSegment1 = new ArcSegment();
            arcSegment1.Size = new System.Windows.Size(radius, radius);//圆弧半径
            arcSegment1.SetValue(ArcSegment.PointProperty, new System.Windows.Point(arriveX, arriveY));
            arcSegment1.SetValue(ArcSegment.IsLargeArcProperty, beyondHalf);
            arcSegment1.SetValue(ArcSegment.SweepDirectionProperty, SweepDirection.Clockwise);

            return arcSegment1;

        }

        //设置直线段方法
        private LineSegment addLineSegment(double toX, double toY)
        {
            // Straight segment to the given point, used to close a wedge back to the centre.
            LineSegment ls = new LineSegment();
            ls.Point = new System.Windows.Point(toX, toY);
            return ls;

        }

        //设定坐标系原点移动
        private TranslateTransform addTranslate(String xName, double x, double y)
        {
            //设置坐标原点  
            TranslateTransform tt = new TranslateTransform();
            // The transform is named so animations can target it by name.
            tt.SetValue(FrameworkElement.NameProperty, xName);
            tt.X = x;
            tt.Y = y;

            return tt;
        }
        //设置旋转角度值
        private RotateTransform addRotate(String xName, double angle)
        {
            RotateTransform rt = new RotateTransform();
            rt.SetValue(FrameworkElement.NameProperty, xName);
            rt.Angle = angle;

            return rt;
        }
        //设置缩放
        private ScaleTransform addScale(String xName, double centerX, double centerY, double scaleX, double scaleY)
        {
            ScaleTransform st = new ScaleTransform();
            st.SetValue(FrameworkElement.NameProperty, xName);
            st.CenterX = centerX;
            st.CenterY = centerY;
            st.ScaleX = scaleX;
            st.ScaleY = scaleY;

            return st;
        }


        //添加路径方法      开始确定路径的形状所用到是方法
        private Path addCriPath(String xName, double top, double left, String inColor, String outColor, double beginX, double beginY, double arcX, double arcY, double endX, double endY, double radius, bool beyondHalf)
        {
            // Builds one closed shape: start point, arc to the second point, line to the third,
            // placed so that (0,0) of the geometry lands at left/top.
            Path newPath = new Path();
            newPath.SetValue(FrameworkElement.NameProperty, xName);

            newPath.SetValue(Canvas.TopProperty, top);
            newPath.SetValue(Canvas.LeftProperty, left);


            // The gradient is centred on (0,0) in absolute units with radius 70: inColor stays
            // solid out to 0.55·70 = 38.5 px and then blends towards outColor, so at the pie edge
            // of 55 px it is about half blended.
            RadialGradientBrush radialbursh = new RadialGradientBrush();
            radialbursh.GradientOrigin = new System.Windows.Point(0.0, 0.0);
            radialbursh.Center = new System.Windows.Point(0.00, 0.00);
            radialbursh.RadiusX = 70;
            radialbursh.RadiusY = 70;
            radialbursh.MappingMode = BrushMappingMode.Absolute;

            GradientStopCollection g = new GradientStopCollection();

            GradientStop gs1 = new GradientStop();
            gs1.Color = argbToColor(stringToArgbString(inColor));
            gs1.Offset = 0.55;
            g.Add(gs1);

            GradientStop gs2 = new GradientStop();
            gs2.Color = argbToColor(stringToArgbString(outColor));
            gs2.Offset = 1;
            g.Add(gs2);

            radialbursh.GradientStops = g;
            PathGeometry pg = new PathGeometry();
            PathFigure pf = new PathFigure();

            ArcSegment arcSegment1 = addArcSegment(arcX, arcY, beyondHalf, radius);
            LineSegment ls1 = addLineSegment(endX, endY);

            pf.StartPoint = new System.Windows.Point(beginX, beginY);
            pf.Segments.Add(arcSegment1);
            pf.Segments.Add(ls1);

            pg.Figures.Add(pf);

            newPath.Data = pg;
            newPath.Fill = radialbursh;


            // Recorded so clearChart can remove the path later.
            nameLabelList_root.Add(xName);
            this.LayoutRoot.Children.Add(newPath);

            return newPath;


        }

        //添加文本方法
        private TextBlock getTextBlock(String xName, String textStr, double top, double left, String color, int fontSize, int opacity, int zIndex, bool isBold)

        {

            // Shared text block set-up; opacity is taken as a whole number and bold means
            // SemiBold.
            TextBlock tb = new TextBlock();
            tb.SetValue(FrameworkElement.NameProperty, xName);
            tb.Text = textStr;

            tb.SetValue(Canvas.TopProperty, top);
            tb.SetValue(Canvas.LeftProperty, left);

            tb.Foreground = new SolidColorBrush(argbToColor(stringToArgbString(color)));

            tb.FontSize = (double)fontSize;

            tb.Opacity = (double)opacity;
            tb.SetValue(Canvas.ZIndexProperty, zIndex);

            if (isBold)
                tb.SetValue(TextBlock.FontWeightProperty, FontWeights.SemiBold);//加粗

            return tb;

        }
        //添加固定宽度长度的文本方法

        private void addWidthText(String xName, String textStr, double top, double left, String color, int fontSize, int opacity, int zIndex, bool isBold, double width, TextAlignment align)
        {
            // Fixed width with no wrapping, so longer titles are cut off at 100 px.
            TextBlock tb = getTextBlock(xName, textStr, top, left, color, fontSize, opacity, zIndex, isBold);

            tb.Width = width;
            tb.MaxWidth = width;
            tb.TextAlignment = align;
            tb.TextWrapping = TextWrapping.NoWrap;
            this.LayoutRoot.Children.Add(tb);
            nameLabelList_root.Add(xName);
        }

        //添加数据图例的固定宽度长度的文本方法

        private TextBlock addLabelText(String xName, String textStr, String toolTip, double top, double left, String color, int fontSize, int opacity, int zIndex, bool isBold, double width, TextAlignment align, Canvas can)
        {
            // Like addWidthText but placed on the given canvas, with a tooltip broken into lines
            // of 35 characters.
            TextBlock tb = getTextBlock(xName, textStr, top, left, color, fontSize, opacity, zIndex, isBold);
            ToolTipService.SetToolTip(tb, insertBrsIntoTooltip(toolTip, 35));
            tb.Width = width;
            tb.MaxWidth = width;
            tb.TextAlignment = align;
            tb.TextWrapping = TextWrapping.NoWrap;
            can.Children.Add(tb);
            nameLabelList_rightLabel.Add(xName);

            return tb;
        }


        //添加动画组
        private Storyboard addStoryboard(String xName, String key)
        {

            // The storyboard is kept in the page's Resources under the key, which is recorded for
            // clearResouce.
            Storyboard newSB = new Storyboard();
            newSB.SetValue(FrameworkElement.NameProperty, xName);
            Resources.Add(key, newSB);
            resourceList.Add(key);

            return newSB;
        }

        //添加图片方法

        private Image addImage(String xName, String imageUrl, double top, double left, double height, double width, int zIndex)
        {

            // The image path is taken relative to the application's "Image" folder.
            Image currentImg = new Image();
            currentImg.SetValue(FrameworkElement.NameProperty, xName);
            currentImg.Source = new BitmapImage(new System.Uri("Image/" + imageUrl, System.UriKind.Relative));
            currentImg.Height = height;
            currentImg.Width = width;
            currentImg.SetValue(Canvas.TopProperty, top);
            currentImg.SetValue(Canvas.LeftProperty, left);
            currentImg.SetValue(Canvas.ZIndexProperty, zIndex);
            this.LayoutRoot.Children.Add(currentImg);
            nameLabelList_root.Add(xName);
            return currentImg;

        }

        //添加椭圆
        private Ellipse addEllipse(String xName, double top, double left, double width, double height, String fillColor, int strokeThick, String color, int opacity, int zIndex, Canvas can)
        {

            // Legend dot on the given canvas; its name goes into nameLabelList_rightLabel so
            // clearChart can find it.
            Ellipse currentEllipse = new Ellipse();
            currentEllipse.SetValue(FrameworkElement.NameProperty, xName);
            currentEllipse.SetValue(Canvas.TopProperty, top);
            currentEllipse.SetValue(Canvas.LeftProperty, left);
            currentEllipse.Width = width;
            currentEllipse.Height = height;
            currentEllipse.StrokeThickness = strokeThick;
            currentEllipse.Stroke = new SolidColorBrush(argbToColor(stringToArgbString(color)));
            currentEllipse.Fill = new SolidColorBrush(argbToColor(stringToArgbString(fillColor)));


            currentEllipse.Opacity = (double)opacity;
            currentEllipse.SetValue(Canvas.ZIndexProperty, zIndex);
            can.Children.Add(currentEllipse);
            nameLabelList_rightLabel.Add(xName);
            return currentEllipse;

        }



        //添加页面所渲染动作动画，调用及添加代码
        private void bandAnimation(String target, double form, double to, String property, double begin, double duration)
        {
            // Builds an animation on LayoutAnimation: the property is wrapped in parentheses to
            // give a path such as "(RotateTransform.Angle)", the target is found by name, and the
            // animation is recorded for clearChart.
            DoubleAnimation currentAni = new DoubleAnimation();
            currentAni.SetValue(Storyboard.TargetNameProperty, target);

            currentAni.From = form;//定位，下面为变化
            currentAni.To = to;



            currentAni.SetValue(Storyboard.TargetPropertyProperty, new PropertyPath("(" + property + ")"));

            currentAni.BeginTime = TimeSpan.FromSeconds(begin);
            currentAni.Duration = new Duration(TimeSpan.FromSeconds(duration));

            this.LayoutAnimation.Children.Add(currentAni);
            aniLabelList.Add(currentAni);
        }


        //添加控制组件动作动画，调用及添加代码
        private void bandAnimation(String target, Storyboard sb, List<DoubleAnimation> dani, double form, double to, String property, double begin, double duration)
        {
            // Same as the overload above, but adds to the given storyboard and list, so
            // clearResouce can detach it.
            DoubleAnimation currentAni = new DoubleAnimation();
            currentAni.SetValue(Storyboard.TargetNameProperty, target);

            currentAni.From = form;//定位，下面为变化
            currentAni.To = to;

            currentAni.SetValue(Storyboard.TargetPropertyProperty, new PropertyPath("(" + property + ")"));

            currentAni.BeginTime = TimeSpan.FromSeconds(begin);
            currentAni.Duration = new Duration(TimeSpan.FromSeconds(duration));


            sb.Children.Add(currentAni);
            dani.Add(currentAni);//方便游离动画
        }


        #endregion

        //数据处理类
        #region

        //将输入 转化为以 百分之百为总量比的数据
        private List<double> getPercent(List<double> toBePercentData)
        {
            // Divides each value by the total: 2, 0, 6 give 0.25, 0, 0.75. When the total is zero
            // or negative every result is 0.
            int num = toBePercentData.Count;
            double sum = 0;

            List<double> resultData = new List<double>();

            for (int ti = 0; ti < num; ti++)
            {
                sum += toBePercentData[ti];

            }

            for (int ti = 0; ti < num; ti++)
            {

                resultData.Add((sum > 0) ? toBePercentData[ti] / sum : 0);
            }

            return resultData;

        }




        //获取颜色，饼图中设置 以下15种颜色，每 15个一循环
        private String getColor(int index)
        {
            // Fifteen colours used in turn: index 16 wraps to 1.
            String[] colorKeys = new String[] {
                "#1d69cf",
                "#f49603",
                "#0a8800",
                "#d11919", 
                "#7300ba",
                "#009897", 
                "#3f5501",
                "#f03800",
                "#ff0000", 
                "#262626",
                "#081a3e", 
                "#2d1c8e",
                "#6a1342",
                "#b35e20", 
                "#0f3a62"};

            int tindex = index;
            if (index > 14)
            {
                tindex = index % 15;
            }

            return colorKeys[tindex];
        }

        //将 6位的 颜色值 最前  添加  FF 转换为 8位的 颜色值
        private String stringToArgbString(String colorStr)
        {

            // Prefixes an opaque alpha: "#1d69cf" becomes "#FF1d69cf". The input needs a leading
            // character and at least six hex digits after it.
            return "#FF" + colorStr.Substring(1, 6);

        }



        /*  方法
         *  将ARGB 数值 转化为 颜色
         *  
         *      A     alpha 透明度：0~255
         *      R     红色：0~255     从左边开始截取 2个数字 进行转化为16进制         
         *      G     绿色：0~255     从左边开始截取 2个数字 进行转化为16进制
         *      B     蓝色：0~255     从左边开始截取 2个数字 进行转化为16进制    
         * 
         */
        private Color argbToColor(String myColor)
        {

            // Reads the two-digit hex pairs after the leading character as alpha, red, green and
            // blue.
            return Color.FromArgb(Convert.ToByte(myColor.Substring(1, 2), 16), Convert.ToByte(myColor.Substring(3, 2), 16), Convert.ToByte(myColor.Substring(5, 2), 16), Convert.ToByte(myColor.Substring(7, 2), 16));

        }


        /* 方法
         * 限制长度方法，被输入字符串中 截取到最大长度个能显示的字符加  "..." 的形 式输出 
         * 
         */
        private String getLimitTitle(String oldTitle, int len)
        {
            // The two language tests are exclusive, so result is always set: for any other
            // language text over 15 characters keeps 15 plus "...", and for "ja" the limit is 15 /
            // 2 = 7.
            String result = "";//设置其他标题
            if (currentLanguage != "ja")
            {
                if (oldTitle.Length > len)
                { result = oldTitle.Substring(0, len) + "..."; }
                else
                { result = oldTitle; }
            }
            if (currentLanguage == "ja")
            {
                if (oldTitle.Length > len / 2)
                { result = oldTitle.Substring(0, len / 2) + "..."; }
                else
                { result = oldTitle; }
            }
            return result;

        }


        /* 浏览器提示时的换行操作
         * 
         * 
         */
        private String insertBrsIntoTooltip(String tooltip, int length)
        {
            // Text of 35 characters or fewer comes back unchanged. Longer text gets a newline at
            // every multiple of the length, working from the end so earlier positions do not
            // shift: 80 characters split into lines of 35, 35 and 10.
            int temLen = tooltip.Length;

            if (temLen <= length)
            {
                return tooltip;
            }
            else
            {
                for (int i = temLen; i > 2; i--)
                {
                    if (0 == i % length)
                    {
                        tooltip = tooltip.Insert(i, "\n");
                        i = i - 2;
                    }
                }
            }

            return tooltip;
        }


        #endregion
    }
}
