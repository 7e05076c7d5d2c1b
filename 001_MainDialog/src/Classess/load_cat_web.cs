/*
 * Builds a flat list of category data from folder trees under Mainroot, four strings per section:
 * comma-separated folder names, comma-separated parent indices for those names, a title and an
 * icon file name. load_Hard_info fills five sections in order (Objects, Materials, Textures, HDRI,
 * Functions) at indices 0-3, 4-7, 8-11, 12-15 and 16-19. menues walks each tree recursively and
 * appends to the last two strings in the list, while the shared counter field numbers the entries
 * within a section.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Main_Dialog.Controlers;

namespace Main_Dialog.Classess
{
    class load_cat_web
    {
        public string Mainroot = "";
        public List<string> categories = new List<string>(500) ;
        int counter = 0;
        public load_cat_web()
        { }
        public void load_Hard_info() 
        {
            categories.Clear();
            categories.Add("Persian,");
            categories.Add("-1,");
            counter = 0;
            menues(Mainroot + "\\VN Objects\\Objects\\Persian\\", 0, 0);


            // After the Persian subtree, counter holds the last index used, so the increment gives
            // this entry's index: Persian with two subfolders uses 0-2, and Objects becomes 3, the
            // parent passed for the main folder's children.
            categories[0] += "Objects,";
            categories[1] += "-1,";
            counter++;

            menues(Mainroot + "\\VN Objects\\Objects\\", counter, 0);
            categories[0] += "Add New Category,";
            categories[1] += "-1,";
            counter++;

            categories.Add("Objects");
            categories.Add("web_obj.png");

            

            categories.Add("Persian,");
            categories.Add("-1,");
            counter = 0;
            menues(Mainroot + "\\VN Materials\\material\\Persian\\", 0, 0);

            categories[4] += "Materials,";
            categories[5] += "-1,";
            counter++;

            menues(Mainroot + "\\VN Materials\\material\\", counter, 0);
            categories[4] += "Add New Category,";
            categories[5] += "-1,";
            counter++;

            categories.Add("Materials");
            categories.Add("web_mat.png");

            categories.Add("");
            categories.Add("");
            counter = 0;

            // Sections without a leading entry pass parent -1 and number2 1: the first subfolder
            // makes counter 1 but is index 0, so counter - number2 gives its index as the parent
            // of its children.
            menues(Mainroot + "\\VN PostPro\\vn\\Textures\\", -1,1);
            categories[8] += "Add New Category,";
            categories[9] += "-1,";
            counter++;


            categories.Add("Textures");
            categories.Add("web_texture.png");

            categories.Add("");
            categories.Add("");
            counter = 0;

            menues(Mainroot + "\\VN PostPro\\vn\\HDRI\\", -1, 1);
            categories[12] += "Add New Category,";
            categories[13] += "-1,";
            counter++;


            categories.Add("HDRI");
            categories.Add("web_hdri.png");

            categories.Add("");
            categories.Add("");
            counter = 0;

            menues(Mainroot + "\\VN PostPro\\vn\\Functions\\", -1, 1);
            categories[16] += "Add New Category,";
            categories[17] += "-1,";
            counter++;


            categories.Add("Functions");
            categories.Add("Functions.png");
        }

        /// <summary>
        /// Appends each subfolder of SourceDirectory, except MAX, MAT, PIC and PERSIAN in any case,
        /// with its parent number, then recurses into it; depth is not limited, and a missing
        /// folder adds nothing.
        /// </summary>
        void menues(string SourceDirectory, int number,int number2)
        {

            if (Directory.Exists(SourceDirectory))
            {
                DirectoryInfo di = new DirectoryInfo(SourceDirectory);
                DirectoryInfo[] di1 = di.GetDirectories();
              
           for (int k = 0; k < di1.Length; k++)
                {

                    if (di1[k].Name.ToUpper(new CultureInfo("en-US", false)) != "MAX" &&
                        di1[k].Name.ToUpper(new CultureInfo("en-US", false)) != "MAT" &&
                        di1[k].Name.ToUpper(new CultureInfo("en-US", false)) != "PIC" &&
                        di1[k].Name.ToUpper(new CultureInfo("en-US", false)) != "PERSIAN"
                        )
                    {
                        counter++;
                        // Count - 2 and Count - 1 are this section's name and parent strings,
                        // because the title and icon are added only after its tree has been
                        // walked.
                        categories[categories.Count - 2] += di1[k].Name + ",";
                        categories[categories.Count - 1] += number + ",";

                        this.menues(di1[k].FullName, counter - number2, number2);
                    }

                }
            }
        }
    }
}
