/*
 * Builds a strip of numbered page buttons for a paged list. refresh() rebuilds it from count and
 * Eachpage and marks CurrentNumber green; a click stores the chosen page, clicks refreshBtn so the
 * owner reloads its data, and scrolls mainPanel to the top. Both refreshBtn and mainPanel must be
 * set before any page button is clicked.
 */
using System.Windows.Forms;

namespace Main_Dialog.Controlers
{
    public partial class Pages : UserControl
    {
        public int CurrentNumber = 1;
        public int count = 1;//总记录数
        public int Eachpage = 10;//每页显示数
        public Button refreshBtn;//更新列表数据库按钮
        public Panel mainPanel;//父容器
        public Pages()
        {
            InitializeComponent();
        }
        public void refresh()
        {
            // A page number of 0 is shown as page 1.
            if (CurrentNumber == 0)
            {
                CurrentNumber = 1;
            }
            this.Controls.Clear();//清除控件
            if (count <= Eachpage)//如果总记录数不大于每页数,则不显示
            {
                this.Height = 0;
                return;
            }
            int i = 0, height = 0,k=-1;
            // For example, count 23 and Eachpage 10 give 2.3, rounded up to 3 buttons.
            int nums = (int)System.Math.Ceiling(count * 1.0 / Eachpage);//向上取整
            if (nums == 0) { nums = 1; }
            for (int j = 0; j < nums; j++)
            {
                //赋值按钮
                i++;//记录每行的按钮数目
                k++;//记录分页数
                // The sixth button starts a new row 19 pixels lower, and k returns to column 0, so
                // x is k times 26.
                if (i > 5)//每行5个按钮
                {
                    i = 1;
                    height = height + 19;
                    k = 0;
                }
                Button bt = new Button
                {
                    Width = 27,
                    Height = 20,

                    Location = new System.Drawing.Point(k * 26, height),
                    Text = (j + 1).ToString(),
                    FlatStyle = FlatStyle.Flat,
                };
                bt.Click += new System.EventHandler(this.btn_click);//按钮事件
                bt.BackColor = System.Drawing.Color.Gray;//初始状态下颜色
                if (CurrentNumber - 1 == j)
                {
                    bt.BackColor = System.Drawing.Color.Green;//当前页状态下颜色
                }
                this.Controls.Add(bt);//添加到UserControl里显示
            }
            // The extra 23 pixels leave room for the last row of buttons.
            this.Height = height + 23;
        }

        private void btn_click(object sender, System.EventArgs e)
        {
            //当按钮被事件响应时，按钮颜色处理
            for (int i = 0; i < this.Controls.Count; i++)//底色还原再改变当前按钮底色
            {
                this.Controls[i].BackColor = System.Drawing.Color.Gray;
            }
            var bt = (Button)sender;
            bt.BackColor = System.Drawing.Color.Green;
            // The page number is read back from the button text, which was set to j + 1.
            this.CurrentNumber = int.Parse(bt.Text);//获得当前页码
            refreshBtn.PerformClick();//更新列表数据库按钮
            mainPanel.VerticalScroll.Value = 0;//窗体移到顶端
            mainPanel.PerformLayout();//刷新
        }
    }
}
