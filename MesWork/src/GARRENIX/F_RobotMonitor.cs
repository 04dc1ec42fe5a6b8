/*
 * Lets an operator pick a device from MesWorkForm.dc_Robot, see its twelve sampled joint values
 * and raw JSON, and edit axis, direction and offset for its first six joint configs. Selecting a
 * list entry resolves the key through GetRobot. It fills the read-only boxes and the combo and
 * numeric columns, and records Curr_RobotKey, Curr_RobotId and jointsCurrent, which the later
 * handlers read. Apply writes the control values back into jointsCurrent. Save then serializes the
 * shared machine-tool list, with that device's joints replaced, into config.json. When
 * IsDemoMesServer is 1, a test panel copies sampled values and pushes them to the robot as jDemo.
 */
using MesWork;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GARRENIX
{
    public partial class F_RobotMonitor : Form
    {
        /// <summary>
        /// Full dictionary key of the selected entry, in the form type|code that GetRobot splits;
        /// btn_Submit_Click resolves the robot again from it.
        /// </summary>
        public string Curr_RobotKey = "";
        /// <summary>
        /// Id of the selected device; empty means nothing is selected, and both Apply and Save
        /// refuse to run then. It is cleared at the start of every selection change, before the
        /// lookup.
        /// </summary>
        public string Curr_RobotId = "";

        /// <summary>
        /// Items for the six axis combo boxes; those boxes are DropDownList style, so these are the
        /// only values a user can pick.
        /// </summary>
        private string[] AxisString = new string[3] { "x", "y", "z" };
        /// <summary>
        /// Items for the six direction combo boxes.
        /// </summary>
        private string[] FilpString = new string[2] { "1", "-1" };

        /// <summary>
        /// Joint configs of the selected device, as returned by its Joints member. Apply edits
        /// entries 0 to 5, and Save writes the list into the matching machine-tool entry. For a
        /// Fanuc selection it stays a fresh empty list.
        /// </summary>
        List<JointConfig> jointsCurrent = new List<JointConfig>();
        /// <summary>
        /// Receives a DiyJoint copy of each joint config on every selection; nothing in this file
        /// reads it back or clears it.
        /// </summary>
        List<DiyJoint> diyJoint = new List<DiyJoint>();


        public F_RobotMonitor()
        {
            InitializeComponent();
            // Filled before any selection, so the items already exist when ShowJointDT sets the
            // combo text.
            InitComBoxVale();
            foreach (string item in MesWorkForm.dc_Robot.Keys)
            {


                lb_Robot.Items.Add(item);
            }
            // Test-value panels are shown only when the demo flag equals 1; any other value hides
            // them.
            if (MesWorkForm.IsDemoMesServer == 1)
            {
                this.panel_Debug_Btn.Visible = true;
                this.panel_Debug_Txt.Visible = true;
            }
            else
            {
                this.panel_Debug_Btn.Visible = false;
                this.panel_Debug_Txt.Visible = false;

            }
        }

        private void lb_Robot_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.label19_currentId.Text = "";
            this.Curr_RobotId = "";
            object selectedItem = lb_Robot.SelectedItem;
            if (selectedItem == null)
            {
                return;
            }
            // A new list replaces the previous device's joints, so a Fanuc selection, which
            // assigns none, does not leave the old device's configs in place.
            jointsCurrent = new List<JointConfig>();
            Curr_RobotKey = selectedItem.ToString();
            GetRobot(Curr_RobotKey, out string type, out string rbtCode, out object rbtObj);
            double[] j = null;
            // Matching is case-insensitive here, so a key such as robotabb|R1 takes the ABB
            // branch.
            switch (type.ToUpper())
            {
                case "ROBOTFANUC":
                    B_Robot_Fanuc rbt1 = (B_Robot_Fanuc)rbtObj;
                    j = rbt1.j;
                    this.label19_currentId.Text = rbt1.Id;
                    this.Curr_RobotId = rbt1.Id;
                    break;
                case "ROBOTKUKA":
                    B_Robot_Kuka rbt2 = (B_Robot_Kuka)rbtObj;
                    this.jointsCurrent = rbt2.Joints;
                    this.label19_currentId.Text = rbt2.Id;
                    this.Curr_RobotId = rbt2.Id;   
                    j = rbt2.AXIS_ACT;
                    break;
                case "ROBOTABB":
                    B_Robot_Abb rbt3 = (B_Robot_Abb)rbtObj;
                    this.jointsCurrent = rbt3.Joints;
                    this.label19_currentId.Text = rbt3.Id;
                    this.Curr_RobotId = rbt3.Id;
                    j = rbt3.j;
                    break;
                case "ROBOTEPSON":
                    B_Robot_Espon rbt4 = (B_Robot_Espon)rbtObj;
                    this.jointsCurrent = rbt4.Joints;
                    this.label19_currentId.Text = rbt4.Id;
                    this.Curr_RobotId = rbt4.Id;
                    j = rbt4.j;
                    break;
                case "CNCEDM":
                    B_Cnc_Edm rbt5 = (B_Cnc_Edm)rbtObj;
                    this.jointsCurrent = rbt5.Joints;
                    this.label19_currentId.Text = rbt5.Id;
                    this.Curr_RobotId = rbt5.Id;
                    j = rbt5.machine_j;
                    break;
            }
            // Apply and Save start disabled in the designer and become enabled only once a
            // non-null selection reaches this point.
            button1.Enabled = true;
            button2save.Enabled = true;
            // ShowJoint reads indexes 0 to 11, so the array must hold at least twelve values.
            ShowJoint(j);
            ShowJointDT(jointsCurrent);
            // Round-tripping through JObject turns the compact serializer output into indented
            // JSON for the detail box.
            JObject json = JObject.Parse(JsonConvert.SerializeObject(rbtObj));
            this.txt_Detail.Text = json.ToString();
            
        }

        /// <summary>
        /// Splits the key at '|' into type and code and looks the object up in dc_Robot. Any
        /// exception is swallowed, leaving the outputs as far as they got. For example, the key
        /// ROBOTABB with no separator gives type ROBOTABB, an empty robotCode and a null robotObj.
        /// </summary>
        private void GetRobot(string robotKey, out string type, out string robotCode, out object robotObj)
        {
            type = "";
            robotCode = "";
            robotObj = null;
            try
            {
                type = robotKey.Split('|')[0];
                robotCode = robotKey.Split('|')[1];
                robotObj = MesWorkForm.dc_Robot[robotKey];
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Only joints 1 to 6 receive items; the combo boxes for joints 7 to 12 stay empty.
        /// </summary>
        private void InitComBoxVale()
        {
            foreach (string item in AxisString)
            {
                this.comboBox1_Axis_J1.Items.Add(item);
                this.comboBox1_Axis_J2.Items.Add(item);
                this.comboBox1_Axis_J3.Items.Add(item);
                this.comboBox1_Axis_J4.Items.Add(item);
                this.comboBox1_Axis_J5.Items.Add(item);
                this.comboBox1_Axis_J6.Items.Add(item);
            }
            foreach (string item in FilpString)
            {
                this.comboBox1_Flip_J1.Items.Add(item);
                this.comboBox1_Flip_J2.Items.Add(item);
                this.comboBox1_Flip_J3.Items.Add(item);
                this.comboBox1_Flip_J4.Items.Add(item);
                this.comboBox1_Flip_J5.Items.Add(item);
                this.comboBox1_Flip_J6.Items.Add(item);
            }
        }

        /// <summary>
        /// Writes j[0] through j[11] into the read-only sampled boxes, formatted with the current
        /// culture.
        /// </summary>
        private void ShowJoint(double[] j)
        {
            this.txt_J1.Text = j[0].ToString();
            this.txt_J2.Text = j[1].ToString();
            this.txt_J3.Text = j[2].ToString();
            this.txt_J4.Text = j[3].ToString();
            this.txt_J5.Text = j[4].ToString();
            this.txt_J6.Text = j[5].ToString();
            this.txt_J7.Text = j[6].ToString();
            this.txt_J8.Text = j[7].ToString();
            this.txt_J9.Text = j[8].ToString();
            this.txt_J10.Text = j[9].ToString();
            this.txt_J11.Text = j[10].ToString();
            this.txt_J12.Text = j[11].ToString();
        }

        /// <summary>
        /// Copies each config into diyJoint, then fills the first six rows of the axis, direction
        /// and offset columns. With fewer than six configs, the columns keep whatever an earlier
        /// selection left in them. Configs past the sixth are never displayed.
        /// </summary>
        private void ShowJointDT(List<JointConfig> joints)
        {

            if (joints == null)
            {
                return;
            }
            for (int i = 0; i < joints.Count; i++)
            {
                diyJoint.Add(new DiyJoint
                {
                    Axis = joints[i].Axis,
                    Delta = joints[i].Delta,
                    Flip = joints[i].Flip,
                    ModelCode = joints[i].ModelCode
                }); ;
            }
            if (joints.Count < 6)
            {
                return;
            }

            //填充轴方向
            this.comboBox1_Axis_J1.Text = joints[0].Axis.ToString();
            this.comboBox1_Axis_J2.Text = joints[1].Axis.ToString();
            this.comboBox1_Axis_J3.Text = joints[2].Axis.ToString();
            this.comboBox1_Axis_J4.Text = joints[3].Axis.ToString();
            this.comboBox1_Axis_J5.Text = joints[4].Axis.ToString();
            this.comboBox1_Axis_J6.Text = joints[5].Axis.ToString();
            //填充方向
            this.comboBox1_Flip_J1.Text = joints[0].Flip.ToString();
            this.comboBox1_Flip_J2.Text = joints[1].Flip.ToString();
            this.comboBox1_Flip_J3.Text = joints[2].Flip.ToString();
            this.comboBox1_Flip_J4.Text = joints[3].Flip.ToString();
            this.comboBox1_Flip_J5.Text = joints[4].Flip.ToString();
            this.comboBox1_Flip_J6.Text = joints[5].Flip.ToString();
            //差值
            this.numericUpDown_j1.Text = joints[0].Delta.ToString();
            this.numericUpDown_j2.Text = joints[1].Delta.ToString();
            this.numericUpDown_j3.Text = joints[2].Delta.ToString();
            this.numericUpDown_j4.Text = joints[3].Delta.ToString();
            this.numericUpDown_j5.Text = joints[4].Delta.ToString();
            this.numericUpDown_j6.Text = joints[5].Delta.ToString();
        }

        /// <summary>
        /// Copies the sampled text verbatim into the test boxes, so submitting straight afterwards
        /// sends the current reading.
        /// </summary>
        private void btn_Fill_Joint_Click(object sender, EventArgs e)
        {
            this.txt_Set_J1.Text = this.txt_J1.Text;
            this.txt_Set_J2.Text = this.txt_J2.Text;
            this.txt_Set_J3.Text = this.txt_J3.Text;
            this.txt_Set_J4.Text = this.txt_J4.Text;
            this.txt_Set_J5.Text = this.txt_J5.Text;
            this.txt_Set_J6.Text = this.txt_J6.Text;
            this.txt_Set_J7.Text = this.txt_J7.Text;
            this.txt_Set_J8.Text = this.txt_J8.Text;
            this.txt_Set_J9.Text = this.txt_J9.Text;
            this.txt_Set_J10.Text = this.txt_J10.Text;
            this.txt_Set_J11.Text = this.txt_J11.Text;
            this.txt_Set_J12.Text = this.txt_J12.Text;
        }

        private void btn_Submit_Click(object sender, EventArgs e)
        {
            this.label19_apply.Text = "";
            double[] jDemo;
            try
            {
                jDemo = new double[12]
                {
                    Convert.ToDouble(this.txt_Set_J1.Text),
                    Convert.ToDouble(this.txt_Set_J2.Text),
                    Convert.ToDouble(this.txt_Set_J3.Text),
                    Convert.ToDouble(this.txt_Set_J4.Text),
                    Convert.ToDouble(this.txt_Set_J5.Text),
                    Convert.ToDouble(this.txt_Set_J6.Text),
                    Convert.ToDouble(this.txt_Set_J7.Text),
                    Convert.ToDouble(this.txt_Set_J8.Text),
                    Convert.ToDouble(this.txt_Set_J9.Text),
                    Convert.ToDouble(this.txt_Set_J10.Text),
                    Convert.ToDouble(this.txt_Set_J11.Text),
                    Convert.ToDouble(this.txt_Set_J12.Text),

                };
            }
            catch (Exception ex)
            {
                // A box that is empty or not a number leaves the test values unchanged.
                this.label19_apply.Text = ex.Message;
                return;
            }

            GetRobot(Curr_RobotKey, out string type, out string rbtCode, out object rbtObj);
            // Here the type is compared exactly as written in the key, without uppercasing, and
            // CNCEDM has no case. For those keys the parsed values are not assigned anywhere.
            switch (type)
            {
                case "ROBOTFANUC":
                    B_Robot_Fanuc rbt1 = (B_Robot_Fanuc)rbtObj;
                    rbt1.jDemo = jDemo;
                    break;
                case "ROBOTKUKA":
                    B_Robot_Kuka rbt2 = (B_Robot_Kuka)rbtObj;
                    rbt2.jDemo = jDemo;
                    break;
                case "ROBOTABB":
                    B_Robot_Abb rbt3 = (B_Robot_Abb)rbtObj;
                    rbt3.jDemo = jDemo;
                    break;
                case "ROBOTEPSON":
                    B_Robot_Espon rbt4 = (B_Robot_Espon)rbtObj;
                    rbt4.jDemo = jDemo;
                    break;
            }
        }


        /// <summary>
        /// Copies the first six rows of offset, axis and direction controls into jointsCurrent as
        /// text. With fewer than six entries, the indexing throws and its message appears in the
        /// status label. An empty list after a Fanuc selection fails at once, while a three-entry
        /// list keeps new offsets for entries 0 to 2 before failing.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (this.Curr_RobotId == "")
            {
                System.Windows.Forms.MessageBox.Show("请选择机器人");
                return;
            }
            this.label19_apply.Text = "";
            try
            {

                jointsCurrent[0].Delta = this.numericUpDown_j1.Text;
                jointsCurrent[1].Delta = this.numericUpDown_j2.Text;
                jointsCurrent[2].Delta = this.numericUpDown_j3.Text;
                jointsCurrent[3].Delta = this.numericUpDown_j4.Text;
                jointsCurrent[4].Delta = this.numericUpDown_j5.Text;
                jointsCurrent[5].Delta = this.numericUpDown_j6.Text;
                jointsCurrent[0].Axis = this.comboBox1_Axis_J1.Text;
                jointsCurrent[1].Axis = this.comboBox1_Axis_J2.Text;
                jointsCurrent[2].Axis = this.comboBox1_Axis_J3.Text;
                jointsCurrent[3].Axis = this.comboBox1_Axis_J4.Text;
                jointsCurrent[4].Axis = this.comboBox1_Axis_J5.Text;
                jointsCurrent[5].Axis = this.comboBox1_Axis_J6.Text;
                jointsCurrent[0].Flip = this.comboBox1_Flip_J1.Text;
                jointsCurrent[1].Flip = this.comboBox1_Flip_J2.Text;
                jointsCurrent[2].Flip = this.comboBox1_Flip_J3.Text;
                jointsCurrent[3].Flip = this.comboBox1_Flip_J4.Text;
                jointsCurrent[4].Flip = this.comboBox1_Flip_J5.Text;
                jointsCurrent[5].Flip = this.comboBox1_Flip_J6.Text;
              

                this.label19_apply.Text = "应用成功！\r\n等待数据发送更新";
            }
            catch (Exception ex)
            {
                this.label19_apply.Text = ex.Message;
            }
        }

        /// <summary>
        /// Builds a new ScadaConfig holding only the machine-tool list and gives the entry whose Id
        /// matches Curr_RobotId the jointsCurrent list. It then overwrites config.json in the
        /// process's working directory. If no Id matches, every entry is written unchanged.
        /// </summary>
        private void button2save_Click(object sender, EventArgs e)
        {
            if (this.Curr_RobotId == "")
            {
                System.Windows.Forms.MessageBox.Show("请选择机器人");
                return;
            }
            ScadaConfig scadaConfigX =new ScadaConfig();
            scadaConfigX.MachineTool =new List<MachineToolConfig>();
            for (int i = 0; i < MesWorkForm.scadaConfig.MachineTool.Count; i++)
            {
                MachineToolConfig mtn= MesWorkForm.scadaConfig.MachineTool[i];
                string ikey = mtn.Id;
                if (ikey == this.Curr_RobotId)
                {
                    // The entry comes from MesWorkForm.scadaConfig itself, so when
                    // MachineToolConfig is a class, the in-memory config sees the new list too.
                    mtn.Joints= this.jointsCurrent;
                }
                scadaConfigX.MachineTool.Add(mtn);
            }

            string txt = JsonConvert.SerializeObject(scadaConfigX);
            // Only what scadaConfigX holds reaches the file; other members of the in-memory
            // ScadaConfig are not copied over.
            System.IO.File.WriteAllText("config.json", txt);  

            System.Windows.Forms.MessageBox.Show("保存成功");
        }
    }
}
