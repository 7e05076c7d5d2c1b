/*
 * Updates a plugin library under vnpluginroot from a WPF window. On load it reads install folders
 * from the registry, deletes several plugin files and startup scripts, then downloads an update
 * archive. Completed extracts the archive, copies scripts, programs and UI images into place, and
 * starts a two-second timer whose tick runs the BackgroundWorker BW. BW walks the pipe-separated
 * tables, moving or copying library files with their previews and scripts from the VN Objects, VN
 * Materials and VN PostPro folders into vnpluginroot\\Files, and renumbers objects and materials
 * on the way. state_progress tells background_progress which bar each report feeds, and on success
 * the window clears update_me, writes a marker file and closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Windows;
using System.Windows.Media;
using Microsoft.Win32;
using System.Linq;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Drawing;
using Size = System.Drawing.Size;
using System.Windows.Controls;

namespace CALRALOR.Controlers
{
    public partial class update_to_new : Window
    {
        /// <summary>
        /// Runs background_copy off the UI thread. Window_Loaded creates it, and
        /// dispatcherTimer_Tick starts it once. Its ProgressChanged reports are handled by
        /// background_progress on the UI thread, which is why that handler may touch the labels and
        /// bars directly.
        /// </summary>
        System.ComponentModel.BackgroundWorker BW;
        /// <summary>
        /// Downloads the update archive asynchronously. Its completion and progress events are
        /// wired in Window_Loaded before DownloadFileAsync is called, so no event can be raised
        /// before a handler is attached.
        /// </summary>
        WebClient background = new System.Net.WebClient();
        #region  Old_Update
        /// <summary>
        /// Each row reads source|target|number1|from|to|pattern|interval, with an optional eighth
        /// field. Source is a folder under the source library root and target a folder under Files.
        /// number1 is the first new number for the row, from..to is the range of file numbers it
        /// claims, and pattern is the GetFiles filter. interval is added to each file's number
        /// before the range test and the preview lookup. In background_copy a row with eight fields
        /// is copied and any other row is moved. Several rows may share a source folder, each
        /// taking a disjoint range from it.
        /// </summary>
        string[]
        obj = {
                  "Accessory\\Accessory 1|Accessory|1|1001|1200|*.Max|0",
"Animals\\Animals|Animals\\Animals|1|1001|1200|*.Max|0",
"Animals\\Birds|Animals\\Birds|1|1001|1200|*.Max|0",
"Art Accessory\\_Niche|Art Accessory\\Niche|1|1002|1009|*.Max|0",
"Art Accessory\\Borders\\Borders 1|Art Accessory\\Borders|1|1001|1200|*.Max|0",
"Art Accessory\\Borders\\Borders 2|Art Accessory\\Borders|200|1001|1200|*.Max|0",
"Art Accessory\\ceiling|Art Accessory\\ceiling|1|1001|1107|*.Max|-1",
"Art Accessory\\ceiling|Art Accessory\\ceiling|108|1109|1135|*.Max|0",
"Art Accessory\\Decorative|Art Accessory\\Decorative|1|1001|1200|*.Max|0",
"Art Accessory\\Mirrors|Art Accessory\\Mirrors|1|1001|1200|*.Max|0",
"Art Accessory\\Panel|Art Accessory\\Panel|1|1001|1136|*.Max|0",
"Art Accessory\\shelves|Art Accessory\\shelves|1|1001|1200|*.Max|0",
"Art Accessory\\Windows and doorways|Art Accessory\\Windows and doorways|1|1001|1200|*.Max|0",
"Bag_Packet|Bag_Packet|1|1001|1200|*.Max|0",
"Base|column|1|1001|1200|*.Max|0",
"Canvas|Canvas|1|1010|1200|*.Max|0",
"Book|Book|1|1001|1200|*.Max|0",
"Bed\\Bed 1|Bed\\Bed|1|1001|1194|*.Max|0",
"Bed\\Bed 1|Bed\\Child|1|1195|1195|*.Max|0",
"Bed\\Bed 1|Bed\\Bed|195|1196|11200|*.Max|0",
"Bed\\Bed 2|Bed\\Bed|200|1001|1064|*.Max|0",
"Bed\\Bed 2|Bed\\Child|2|1065|1077|*.Max|0",
"Bed\\Bed 2|Bed\\Bed|264|1078|1102|*.Max|0",
"Chair\\Chair 1|Furniture\\Office|1|1001|1016|*.Max|0",
"Chair\\Chair 1|Furniture\\Chair|1|1017|1018|*.Max|0",
"Chair\\Chair 1|Furniture\\Sofa|1|1019|1020|*.Max|0",
"Chair\\Chair 1|Furniture\\Chair|3|1021|1152|*.Max|0",
"Chair\\Chair 1|Furniture\\Office|17|1153|1153|*.Max|0",
"Chair\\Chair 1|Furniture\\Chair|135|1154|1199|*.Max|0",
"Chair\\Chair 2|Furniture\\Classic|1|1001|1040|*.Max|0",
"Chair\\Chair 2|Furniture\\Kitchen|1|1041|1076|*.Max|0",
"Chair\\Chair 2|Furniture\\Pool|1|1079|1107|*.Max|0",
"Chair\\Chair 2|Furniture\\Classic|41|1108|1108|*.Max|0",
"Chair\\Chair 2|Furniture\\Chair|181|1109|1112|*.Max|0",
"Chair\\Chair 2|Furniture\\Sofa|3|1113|1116|*.Max|0",
"Chair\\Chair 2|Furniture\\Chair|185|1117|1180|*.Max|0",
"Chair\\Chair 2|Furniture\\Pendant|1|1181|1181|*.Max|0",
"Chair\\Chair 2|Furniture\\Chair|249|1182|1184|*.Max|0",
"Chair\\Chair 2|Furniture\\Sofa|7|1185|1185|*.Max|0",
"Chair\\Chair 2|Furniture\\Dining|1|1186|1187|*.Max|0",
"Chair\\Chair 2|Furniture\\Meeting|1|1188|1188|*.Max|0",
"Chair\\Chair 2|Furniture\\Sofa|8|1189|1189|*.Max|0",
"Chair\\Chair 2|Furniture\\Dining|3|1190|1190|*.Max|0",
"Chair\\Chair 2|Furniture\\Chair|252|1191|1200|*.Max|0",
"Chair\\Chair 2|Furniture\\Kitchen|51|1077|1078|*.Max|0",
"Chair\\Chair 3|Furniture\\Exterior|1|1001|1014|*.Max|0",
"Chair\\Chair 3|Furniture\\Sofa|9|1015|1198|*.Max|0",
"Chair\\Chair 4|Furniture\\Sofa|193|1001|1200|*.Max|0",
"Chair\\Chair 5|Furniture\\Sofa|393|1001|1200|*.Max|0|nooooo",
"Chair\\Chair 5|Table\\Furniture|1|1089|1089|*.Max|0",
"Chair\\Chair 5|Table\\Furniture|2|1092|1092|*.Max|0",
"Chair\\Chair 5|Table\\Furniture|3|1098|1098|*.Max|0",
"Chair\\Chair 5|Table\\Furniture|4|1101|1101|*.Max|0",
"Chair\\Chair 5|Table\\Furniture|5|1109|1109|*.Max|0",
"Chair\\Chair 5|Table\\Furniture|6|1118|1118|*.Max|0",
"Chair\\Chair 5|Table\\Furniture|7|1121|1121|*.Max|0",
"Chair\\Chair 5|Table\\Furniture|8|1153|1153|*.Max|0",
"Chair\\Chair 5|Table\\Furniture|9|1156|1156|*.Max|0",
"Chair\\Chair 5|Table\\Furniture|10|1160|1160|*.Max|0",
"Chair\\Chair 5|Table\\Furniture|11|1163|1163|*.Max|0",
"Chair\\Chair 5|Table\\Furniture|12|1169|1169|*.Max|0",
"Chair\\Chair 5|Table\\Furniture|13|1174|1174|*.Max|0",
"Chair\\Chair 6|Furniture\\Classic|42|1001|1003|*.Max|0",
"Chair\\Chair 6|Furniture\\Sofa|593|1004|1017|*.Max|0",
"Chair\\Chair 6|Furniture\\Office|18|1018|1019|*.Max|0",
"Chair\\Chair 6|furniture\\Sofa|607|1020|1021|*.Max|0",
"Chair\\Chair 6|furniture\\Classic|45|1022|1024|*.Max|0",
"Chair\\Chair 6|furniture\\Sofa|609|1025|1073|*.Max|0",
"Chair\\Chair 6|furniture\\Dining|4|1074|1074|*.Max|0",
"Chair\\Chair 6|furniture\\Chair|262|1075|1079|*.Max|0",
"Chair\\Chair 6|furniture\\Dining|5|1080|1096|*.Max|0",
"Chair\\Chair 6|furniture\\Other|1|1097|1116|*.Max|0",
"Chair\\Chair 6|Table\\Furniture|14|1117|1117|*.Max|0",
"Chair\\Chair 6|Furniture\\Sofa|658|1118|1118|*.Max|0",
"Chair\\Chair 6|Furniture\\Pillow|1|1119|1119|*.Max|0",
"Chair\\Chair 6|Furniture\\Sofa|659|1120|1135|*.Max|0",
"Chair\\Chair 6|Furniture\\Kitchen|37|1136|1148|*.Max|0",
"Chair\\Chair 6|Furniture\\Chair|267|1149|1153|*.Max|0",
"Chair\\Chair 6|Furniture\\Office|20|1154|1154|*.Max|0",
"Chair\\Chair 6|Furniture\\Chair|272|1155|1155|*.Max|0",
"Chair\\Chair 6|Furniture\\Chair|273|1159|1176|*.Max|0",
"Chair\\Chair 6|Furniture\\Classic|48|1177|1181|*.Max|0",
"Chair\\Chair 6|Art Accessory\\Mirrors|29|1181|1181|*.Max|0",
"Chair\\Chair 6|Furniture\\Sofa|675|1182|1202|*.Max|0",
"Chair\\Chair 7|Furniture\\Dining|22|1001|1062|*.Max|0",
"Chair\\Chair 7|Furniture\\Meeting|2|1062|1070|*.Max|0",
"Chair\\Chair 7|Furniture\\Chair|291|1071|1078|*.Max|0",
"Chair\\Chair 7|Furniture\\Sofa|696|1079|1080|*.Max|0",
"Chair\\Chair 7|Furniture\\Chair|338|1081|1087|*.Max|0",
"Chair\\Chair 7|Furniture\\Office|21|1088|1088|*.Max|0",
"Chair\\Chair 7|Furniture\\Chair|299|1089|1107|*.Max|0",
"Chair\\Chair 7|Furniture\\Kitchen|50|1108|1108|*.Max|0",
"Chair\\Chair 7|Furniture\\Chair|318|1109|1110|*.Max|0",
"Chair\\Chair 7|Furniture\\Sofa|698|1111|1112|*.Max|0",
"Chair\\Chair 7|Furniture\\Chair|320|1113|1121|*.Max|0",
"Chair\\Chair 7|Furniture\\Sofa|700|1122|1146|*.Max|0",
"Chair\\Chair 7|Furniture\\Chair|329|1147|1148|*.Max|0",
"Chair\\Chair 7|Furniture\\Classic|53|1149|1190|*.Max|0",
"Chair\\Chair 8|Furniture\\Classic|95|1001|1017|*.Max|0",
"Chair\\Chair 8|Furniture\\Sofa|725|1018|1046|*.Max|0",
"Chair\\Exterior|Furniture\\Exterior|15|1001|1035|*.Max|0|nooooo",
"Chair\\Exterior|Furniture\\Dining|84|1018|1023|*.Max|0",
"Chair\\Exterior|Bed\\Bed|289|1024|1025|*.Max|0",
"Chair\\Exterior|Furniture\\Dining|90|1028|1028|*.Max|0",
"Chair\\Exterior|Bed\\Bed|291|1032|1032|*.Max|0",
"Closet\\Closet 1|Closet\\Closet|1|1001|1005|*.Max|0",
"Closet\\Closet 1|Closet\\Mirror|1|1006|1006|*.Max|0",
"Closet\\Closet 1|Closet\\Closet|6|1007|1021|*.Max|0",
"Closet\\Closet 1|Closet\\Shelf|1|1022|1023|*.Max|0",
"Closet\\Closet 1|Closet\\Closet|21|1024|1024|*.Max|0",
"Closet\\Closet 1|Closet\\Shelf|3|1025|1025|*.Max|0",
"Closet\\Closet 1|Closet\\Closet|22|1026|1028|*.Max|0",
"Closet\\Closet 1|Closet\\Shelf|4|1029|1029|*.Max|0",
"Closet\\Closet 1|Closet\\Closet|25|1030|1031|*.Max|0",
"Closet\\Closet 1|Closet\\Mirror|2|1032|1032|*.Max|0",
"Closet\\Closet 1|Closet\\Closet|27|1033|1033|*.Max|0",
"Closet\\Closet 1|Closet\\Mirror|3|1034|1034|*.Max|0",
"Closet\\Closet 1|Closet\\Closet|28|1035|1036|*.Max|0",
"Closet\\Closet 1|Closet\\Shelf|5|1037|1045|*.Max|0",
"Closet\\Closet 1|Closet\\Closet|30|1046|1053|*.Max|0",
"Closet\\Closet 1|Closet\\Shelf|14|1054|1055|*.Max|0",
"Closet\\Closet 1|Closet\\Closet|38|1056|1059|*.Max|0",
"Closet\\Closet 1|Closet\\Mirror|4|1060|1060|*.Max|0",
"Closet\\Closet 1|Closet\\Closet|42|1061|1065|*.Max|0",
"Closet\\Closet 1|Closet\\Shelf|16|1066|1067|*.Max|0",
"Closet\\Closet 1|Closet\\Closet|47|1068|1068|*.Max|0",
"Closet\\Closet 1|Closet\\Shelf|18|1069|1070|*.Max|0",
"Closet\\Closet 1|Closet\\Closet|48|1071|1073|*.Max|0",
"Closet\\Closet 1|Closet\\Mirror|5|1074|1074|*.Max|0",
"Closet\\Closet 1|Closet\\Closet|51|1075|1077|*.Max|0",
"Closet\\Closet 1|Closet\\Shelf|20|1078|1078|*.Max|0",
"Closet\\Closet 1|Closet\\Shelf|21|1081|1081|*.Max|0",
"Closet\\Closet 1|Closet\\Shelf|22|1092|1092|*.Max|0|noooo",
"Closet\\Closet 1|Closet\\Shelf|23|1154|1154|*.Max|0",
"Closet\\Closet 1|Closet\\Shelf|24|1160|1161|*.Max|0",
"Closet\\Closet 1|Closet\\Shelf|26|1167|1168|*.Max|0",
"Closet\\Closet 1|Closet\\Shelf|28|1176|1176|*.Max|0",
"Closet\\Closet 1|Closet\\Shelf|29|1183|1183|*.Max|0",
"Closet\\Closet 1|Closet\\Mirror|6|1116|1121|*.Max|0",
"Closet\\Closet 1|Closet\\Mirror|12|1175|1175|*.Max|0",
"Closet\\Closet 1|Closet\\Closet|54|1079|1080|*.Max|0",
"Closet\\Closet 1|Closet\\Closet|56|1086|1101|*.Max|0",
"Closet\\Closet 1|Closet\\Closet|72|1111|1113|*.Max|0",
"Closet\\Closet 1|Closet\\Closet|75|1122|1153|*.Max|0",
"Closet\\Closet 1|Closet\\Closet|107|1155|1159|*.Max|0",
"Closet\\Closet 1|Closet\\Closet|112|1162|1166|*.Max|0",
"Closet\\Closet 1|Closet\\Closet|117|1169|1174|*.Max|0",
"Closet\\Closet 1|Closet\\Closet|123|1177|1179|*.Max|0",
"Closet\\Closet 1|Closet\\Closet|126|1181|1182|*.Max|0",
"Closet\\Closet 1|Closet\\Closet|128|1184|1194|*.Max|0",
"Closet\\Closet 1|Closet\\Closet|139|1198|1198|*.Max|0",
"Closet\\Closet 1|Kitchen\\Cabinet|1|1102|1110|*.Max|0",
"Closet\\Closet 1|Table\\Computer|1|1114|1115|*.Max|0",
"Closet\\Closet 1|Table\\Computer|3|1195|1197|*.Max|0",
"Closet\\Closet 1|Table\\Computer|6|1199|1199|*.Max|0",
"Closet\\Closet 1|Closet\\Mirror|17|1180|1180|*.Max|0",
"Closet\\Closet 2|Closet\\Shelf|30|1010|1010|*.Max|0",
"Closet\\Closet 2|Closet\\Shelf|36|1018|1018|*.Max|0",
"Closet\\Closet 2|Closet\\Shelf|37|1020|1021|*.Max|0",
"Closet\\Closet 2|Closet\\Shelf|39|1023|1023|*.Max|0",
"Closet\\Closet 2|Closet\\Shelf|40|1051|1064|*.Max|0",
"Closet\\Closet 2|Closet\\Shelf|54|1082|1082|*.Max|0",
"Closet\\Closet 2|Closet\\Shelf|55|1093|1093|*.Max|0",
"Closet\\Closet 2|Closet\\Shelf|56|1116|1116|*.Max|0",
"Closet\\Closet 2|Closet\\Shelf|57|1118|1119|*.Max|0",
"Closet\\Closet 2|Closet\\Shelf|59|1148|1150|*.Max|0",
"Closet\\Closet 2|Closet\\Shelf|62|1165|1167|*.Max|0",
"Closet\\Closet 2|Closet\\Shelf|65|1115|1115|*.Max|0",
"Closet\\Closet 2|Kitchen\\Cabinet|10|1022|1022|*.Max|0",
"Closet\\Closet 2|Closet\\Closet|140|1001|1009|*.Max|0",
"Closet\\Closet 2|Closet\\Closet|149|1011|1011|*.Max|0",
"Closet\\Closet 2|Closet\\Closet|150|1017|1019|*.Max|0",
"Closet\\Closet 2|Closet\\Closet|153|1024|1050|*.Max|0",
"Closet\\Closet 2|Closet\\Closet|180|1065|1081|*.Max|0",
"Closet\\Closet 2|Closet\\Closet|197|1083|1092|*.Max|0",
"Closet\\Closet 2|Closet\\Closet|207|1094|1114|*.Max|0",
"Closet\\Closet 2|Closet\\Closet|228|1117|1117|*.Max|0",
"Closet\\Closet 2|Closet\\Closet|229|1120|1147|*.Max|0",
"Closet\\Closet 2|Closet\\Closet|257|1151|1162|*.Max|0",
"Closet\\Closet 2|Closet\\Closet|269|1168|1176|*.Max|0",
"Closet\\Closet 2|Closet\\Shelf|72|1012|1016|*.Max|0",
"Closet\\Closet 2|Closet\\Shelf|77|1163|1164|*.Max|0",
"Cloth|Clothing\\shoe|1|1001|1002|*.Max|0",
"Cloth|Clothing\\Cloth|1|1003|1004|*.Max|0",
"Cloth|Clothing\\shoe|3|1005|1015|*.Max|0",
"Cloth|Clothing\\Hat|1|1016|1020|*.Max|0",
"Cloth|Clothing\\Cloth|3|1021|1044|*.Max|0",
"Cloth|Clothing\\Accessory|1|1045|1049|*.Max|0",
"Cloth|Clothing\\Cloth|27|1050|1088|*.Max|0",
"Cloth|Clothing\\Hat|6|1089|1098|*.Max|0",
"Cloth|Clothing\\shoe|14|1099|1118|*.Max|0",
"Curtain|Curtain|1|1001|1130|*.Max|0",
"Decor\\Clock|Decor\\Clock|1|1001|1033|*.Max|0",
"Decor\\Decor 1|Decor\\Wall|1|1099|1106|*.Max|0",
"Decor\\Decor 1|Decor\\Wall|9|1112|1147|*.Max|0",
"Decor\\Decor 1|Decor\\vase|1|1001|1001|*.Max|0",
"Decor\\Decor 1|Decor\\vase|2|1013|1022|*.Max|0",
"Decor\\Decor 1|Decor\\vase|12|1025|1026|*.Max|0",
"Decor\\Decor 1|Decor\\vase|14|1033|1040|*.Max|0",
"Decor\\Decor 1|Decor\\vase|22|1054|1054|*.Max|0|nooooo",
"Decor\\Decor 1|Decor\\vase|23|1005|1005|*.Max|0",
"Decor\\Decor 1|Decor\\vase|24|1007|1009|*.Max|0",
"Decor\\Decor 1|Art Accessory\\Mirrors|30|1004|1004|*.Max|0",
"Decor\\Decor 1|Art Accessory\\Mirrors|31|1010|1010|*.Max|0",
"Decor\\Decor 1|Art Accessory\\Mirrors|32|1012|1012|*.Max|0",
"Decor\\Decor 1|Decor\\Decor|1|1002|1003|*.Max|0",
"Decor\\Decor 1|Decor\\Decor|3|1006|1006|*.Max|0",
"Decor\\Decor 1|Decor\\Decor|4|1011|1011|*.Max|0",
"Decor\\Decor 1|Decor\\Decor|5|1023|1024|*.Max|0",
"Decor\\Decor 1|Decor\\Decor|7|1027|1032|*.Max|0",
"Decor\\Decor 1|Decor\\Decor|13|1041|1098|*.Max|0",
"Decor\\Decor 1|Decor\\Decor|71|1107|1111|*.Max|0",
"Decor\\Decor 1|Decor\\Decor|76|1148|1148|*.Max|0",
"Decor\\Decor 1|Decor\\Statue|1|1149|1182|*.Max|0",
"Decor\\Decor 2|Decor\\Statue|35|1001|1005|*.Max|0",
"Decor\\Decor 2|Decor\\Decor|77|1006|1008|*.Max|0",
"Decor\\Decor 2|Decor\\vase|27|1009|1009|*.Max|0",
"Decor\\Decor 2|Decor\\vase|28|1017|1017|*.Max|0",
"Decor\\Decor 2|Decor\\vase|29|1021|1021|*.Max|0",
"Decor\\Decor 2|Decor\\Wall|45|1018|1019|*.Max|0",
"Decor\\Decor 2|Decor\\Wall|47|1034|1034|*.Max|0|noooo",
"Decor\\Decor 2|Decor\\Wall|48|1022|1022|*.Max|0",
"Decor\\Decor 2|Decor\\Decor|80|1010|1016|*.Max|0",
"Decor\\Decor 2|Decor\\Decor|87|1023|1062|*.Max|0",
"Decor\\Decor 2|Decor\\Animals|1|1020|1020|*.Max|0",
"Decor\\Decor 2|Decor\\Animals|2|1063|1071|*.Max|0",
"Decor\\Decor 2|Decor\\Other|1|1072|1190|*.Max|0",
"Decor\\Decor 3|Book|42|1001|1002|*.Max|0",
"Decor\\Decor 3|Decor\\Decor|127|1003|1016|*.Max|0",
"Decor\\Decor 3|plants\\Flower|1|1017|1017|*.Max|0",
"Decor\\Decor 3|Decor\\Decor|141|1018|1019|*.Max|0",
"Decor\\Decor 3|Decor\\Vase|30|1020|1023|*.Max|0",
"Decor\\Decor 3|Decor\\Vase|34|1026|1031|*.Max|0",
"Decor\\Decor 3|Decor\\Vase|40|1034|1036|*.Max|0",
"Decor\\Decor 3|Decor\\Vase|43|1038|1039|*.Max|0",
"Decor\\Decor 3|Decor\\Vase|45|1042|1046|*.Max|0",
"Decor\\Decor 3|Decor\\Vase|50|1049|1064|*.Max|0",
"Decor\\Decor 3|Decor\\Vase|66|1067|1068|*.Max|0",
"Decor\\Decor 3|Decor\\Vase|68|1071|1083|*.Max|0",
"Decor\\Decor 3|Decor\\Vase|81|1107|1108|*.Max|0",
"Decor\\Decor 3|Decor\\Statue|40|1109|1174|*.Max|0",
"Decor\\Decor 3|Decor\\Decor|143|1032|1033|*.Max|0",
"Decor\\Decor 3|Decor\\Decor|145|1037|1037|*.Max|0",
"Decor\\Decor 3|Decor\\Decor|146|1040|1041|*.Max|0",
"Decor\\Decor 3|Decor\\Decor|148|1047|1048|*.Max|0",
"Decor\\Decor 3|Decor\\Decor|150|1066|1066|*.Max|0",
"Decor\\Decor 3|Decor\\Decor|151|1069|1070|*.Max|0",
"Decor\\Decor 3|Decor\\Decor|153|1084|1106|*.Max|0",
"Decor\\Decor 3|Decor\\Vase|83|1024|1025|*.Max|0",
"Decor\\Decor 3|Decor\\Vase|85|1065|1065|*.Max|0",
"Decor\\Decor 4|Decor\\Decor|176|1001|1006|*.Max|0",
"Decor\\Decor 4|plants\\Flower|2|1007|1007|*.Max|0",
"Decor\\Decor 4|plants\\Flower|3|1016|1016|*.Max|0",
"Decor\\Decor 4|plants\\Flower|4|1026|1026|*.Max|0",
"Decor\\Decor 4|plants\\Flower|5|1059|1066|*.Max|0",
"Decor\\Decor 4|plants\\Flower|13|1077|1078|*.Max|0",
"Decor\\Decor 4|plants\\Flower|15|1081|1081|*.Max|0",
"Decor\\Decor 4|plants\\Flower|16|1085|1085|*.Max|0",
"Decor\\Decor 4|plants\\Flower|17|1087|1087|*.Max|0",
"Decor\\Decor 4|plants\\Flower|18|1106|1107|*.Max|0",
"Decor\\Decor 4|plants\\Flower|20|1113|1113|*.Max|0",
"Decor\\Decor 4|plants\\Flower|21|1117|1117|*.Max|0",
"Decor\\Decor 4|plants\\Flower|22|1122|1122|*.Max|0",
"Decor\\Decor 4|plants\\Flower|23|1149|1150|*.Max|0",
"Decor\\Decor 4|plants\\Flower|25|1152|1153|*.Max|0",
"Decor\\Decor 4|plants\\Flower|27|1155|1155|*.Max|0",
"Decor\\Decor 4|Decor\\Wall|49|1011|1011|*.Max|0",
"Decor\\Decor 4|Decor\\Wall|50|1025|1025|*.Max|0",
"Decor\\Decor 4|Decor\\Wall|51|1029|1029|*.Max|0",
"Decor\\Decor 4|Decor\\Wall|52|1032|1032|*.Max|0",
"Decor\\Decor 4|Decor\\Wall|53|1041|1042|*.Max|0",
"Decor\\Decor 4|Decor\\Wall|55|1049|1052|*.Max|0",
"Decor\\Decor 4|Decor\\Wall|59|1159|1160|*.Max|0|nooooo",
"Decor\\Decor 4|Decor\\Statue|106|1043|1048|*.Max|0",
"Decor\\Decor 4|Decor\\Statue|112|1053|1056|*.Max|0",
"Decor\\Decor 4|Decor\\Statue|116|1157|1181|*.Max|0",
"Decor\\Decor 4|Decor\\Decor|182|1008|1010|*.Max|0",
"Decor\\Decor 4|Decor\\Decor|185|1012|1015|*.Max|0",
"Decor\\Decor 4|Decor\\Decor|189|1017|1019|*.Max|0",
"Decor\\Decor 4|Decor\\Wall|61|1020|1020|*.Max|0",
"Decor\\Decor 4|Decor\\Decor|192|1021|1024|*.Max|0",
"Decor\\Decor 4|Decor\\Decor|196|1027|1028|*.Max|0",
"Decor\\Decor 4|Decor\\Decor|198|1030|1031|*.Max|0",
"Decor\\Decor 4|Decor\\Decor|200|1033|1034|*.Max|0",
"Decor\\Decor 4|Decor\\Decor|202|1036|1040|*.Max|0",
"Decor\\Decor 4|Decor\\Decor|207|1057|1058|*.Max|0",
"Decor\\Decor 4|Decor\\Decor|209|1067|1076|*.Max|0",
"Decor\\Decor 4|Decor\\Decor|219|1079|1080|*.Max|0",
"Decor\\Decor 4|Decor\\Decor|221|1082|1084|*.Max|0",
"Decor\\Decor 4|Decor\\Decor|224|1086|1086|*.Max|0",
"Decor\\Decor 4|Decor\\Decor|225|1088|1105|*.Max|0",
"Decor\\Decor 4|Decor\\Decor|243|1108|1112|*.Max|0",
"Decor\\Decor 4|Decor\\Decor|248|1114|1116|*.Max|0",
"Decor\\Decor 4|Decor\\Decor|251|1118|1121|*.Max|0",
"Decor\\Decor 4|Decor\\Decor|255|1123|1148|*.Max|0",
"Decor\\Decor 4|Decor\\Decor|281|1151|1151|*.Max|0",
"Decor\\Decor 4|Decor\\Decor|282|1154|1154|*.Max|0",
"Decor\\Decor 4|Decor\\Decor|283|1156|1156|*.Max|0",
"Decor\\Decor 4|Transport\\Cycle|9|1035|1035|*.Max|0",
"Decor\\Frame|Decor\\Frame|1|1001|1019|*.Max|0",
"Dishes\\Dishes 1|Dishes|1|1001|1194|*.Max|0",
"Dishes\\Dishes 2|Dishes|195|1001|1173|*.Max|0",
"Dishes\\Dishes 3|Dishes|368|1001|1098|*.Max|0",
"Door\\Door|Door\\Door|1|1001|1095|*.Max|0",
"Eatable\\Eatable 1|Eatable|1|1001|1200|*.Max|0",
"Eatable\\Eatable 2|Eatable|201|1001|1026|*.Max|0",
"Electric\\Electric 1|Electric\\Monitor|1|1002|1002|*.Max|0",
"Electric\\Electric 1|Electric\\Monitor|2|1006|1044|*.Max|0",
"Electric\\Electric 1|Electric\\Monitor|41|2006|2010|*.Max|0|nooo",
"Electric\\Electric 1|Electric\\Computer|1|1001|1001|*.Max|0",
"Electric\\Electric 1|Electric\\Computer|2|1003|1005|*.Max|0",
"Electric\\Electric 1|Electric\\Computer|5|1100|1112|*.Max|0",
"Electric\\Electric 1|Electric\\Computer|18|1200|1206|*.Max|0",
"Electric\\Electric 1|Electric\\Computer|25|1300|1309|*.Max|0",
"Electric\\Electric 1|Electric\\Computer|35|1400|1404|*.Max|0",
"Electric\\Electric 1|Electric\\Computer|40|1500|1504|*.Max|0",
"Electric\\Electric 1|Electric\\Computer|59|1185|1187|*.Max|0",
"Electric\\Electric 1|Electric\\Phone|1|1600|1607|*.Max|0",
"Electric\\Electric 1|Electric\\Office|1|1608|1608|*.Max|0",
"Electric\\Electric 1|Electric\\Office|2|1800|1802|*.Max|0",
"Electric\\Electric 1|Electric\\Office|5|1900|1958|*.Max|0",
"Electric\\Electric 1|Heating\\Cooling|1|2003|2003|*.Max|0",
"Electric\\Electric 1|Electric\\Outlet|1|2004|2005|*.Max|0",
"Electric\\Electric 1|Electric\\Speaker|1|1700|1726|*.Max|0",
"Electric\\Electric 1|Electric\\Other|1|2000|2002|*.Max|0",
"Electric\\Electric 2|Electric\\Monitor|46|1046|1047|*.Max|0",
"Electric\\Electric 2|Electric\\Monitor|48|1088|1090|*.Max|0|noooo",
"Electric\\Electric 2|Electric\\Monitor|51|1161|1165|*.Max|0",
"Electric\\Electric 2|Electric\\Monitor|56|1178|1180|*.Max|0",
"Electric\\Electric 2|Electric\\Monitor|59|1184|1184|*.Max|0",
"Electric\\Electric 2|Electric\\Computer|45|1019|1020|*.Max|0",
"Electric\\Electric 2|Electric\\Computer|47|1048|1048|*.Max|0",
"Electric\\Electric 2|Electric\\Computer|48|1088|1090|*.Max|0",
"Electric\\Electric 2|Electric\\Computer|51|1171|1174|*.Max|0",
"Electric\\Electric 2|Electric\\Computer|55|1177|1177|*.Max|0",
"Electric\\Electric 2|Electric\\Computer|56|1181|1183|*.Max|0",
"Electric\\Electric 2|Electric\\Computer|59|1185|1187|*.Max|0",
"Electric\\Electric 2|Electric\\Phone|9|1021|1021|*.Max|0",
"Electric\\Electric 2|Electric\\Phone|10|1068|1068|*.Max|0",
"Electric\\Electric 2|Electric\\Phone|11|1071|1074|*.Max|0",
"Electric\\Electric 2|Electric\\Computer|62|1077|1077|*.Max|0",
"Electric\\Electric 2|Electric\\Phone|15|1078|1079|*.Max|0",
"Electric\\Electric 2|Electric\\Phone|17|1081|1081|*.Max|0",
"Electric\\Electric 2|Electric\\Phone|18|1084|1085|*.Max|0|nooo",
"Electric\\Electric 2|Electric\\Phone|20|1093|1095|*.Max|0",
"Electric\\Electric 2|Electric\\Phone|23|1103|1103|*.Max|0",
"Electric\\Electric 2|Electric\\Phone|24|1105|1105|*.Max|0|noooo",
"Electric\\Electric 2|Electric\\Phone|25|1175|1176|*.Max|0",
"Electric\\Electric 2|Electric\\Office|64|1010|1018|*.Max|0",
"Electric\\Electric 2|Electric\\Office|73|1022|1025|*.Max|0",
"Electric\\Electric 2|Electric\\Office|77|1152|1155|*.Max|0|noooo",
"Electric\\Electric 2|Heating\\Cooling|2|1049|1067|*.Max|0",
"Electric\\Electric 2|Heating\\Cooling|21|1158|1160|*.Max|0",
"Electric\\Electric 2|Electric\\Speaker|28|1030|1045|*.Max|0",
"Electric\\Electric 2|Electric\\Speaker|44|1123|1136|*.Max|0",
"Electric\\Electric 2|Electric\\Speaker|58|1150|1150|*.Max|0",
"Electric\\Electric 2|Electric\\Speaker|59|1166|1170|*.Max|0",
"Electric\\Electric 2|Electric\\Other|4|1001|1009|*.Max|0",
"Electric\\Electric 2|Electric\\Other|13|1026|1029|*.Max|0",
"Electric\\Electric 2|Electric\\Other|17|1069|1070|*.Max|0",
"Electric\\Electric 2|Electric\\Other|19|1075|1076|*.Max|0",
"Electric\\Electric 2|Electric\\Other|21|1080|1080|*.Max|0",
"Electric\\Electric 2|Electric\\Other|22|1082|1087|*.Max|0",
"Electric\\Electric 2|Electric\\Other|28|1092|1092|*.Max|0",
"Electric\\Electric 2|Electric\\Other|29|1096|1102|*.Max|0",
"Electric\\Electric 2|Electric\\Other|36|1104|1107|*.Max|0",
"Electric\\Electric 2|Electric\\Other|40|1137|1149|*.Max|0",
"Electric\\Electric 2|Electric\\Other|53|1188|1195|*.Max|0",
"Electric\\Electric 2|Electric\\Monitor|60|1108|1122|*.Max|0",
"Electric\\Electric 2|Electric\\Phone|27|1091|1091|*.Max|0",
"Electric\\Electric 2|Electric\\Other|70|1151|1151|*.Max|0",
"Electric\\Electric 2|Electric\\Other|71|1156|1157|*.Max|0",
"Flower\\Flower 1|plants\\Flower|28|1001|1099|*.Max|0",
"Flower\\Flower 1|plants\\Flower|127|1101|1118|*.Max|0",
"Flower\\Flower 1|plants\\Flower|145|1120|1122|*.Max|0",
"Flower\\Flower 1|plants\\Flower|148|1124|1129|*.Max|0",
"Flower\\Flower 1|plants\\Flower|154|1131|1133|*.Max|0",
"Flower\\Flower 1|plants\\Flower|157|1135|1139|*.Max|0|nooooo",
"Flower\\Flower 1|plants\\Flower|162|1142|1147|*.Max|0|noooo",
"Flower\\Flower 1|plants\\Flower|168|1149|1158|*.Max|0",
"Flower\\Flower 1|plants\\Flower|178|1164|1200|*.Max|0",
"Flower\\Flower 1|plants\\Outdoor|1|1100|1100|*.Max|0",
"Flower\\Flower 1|plants\\Outdoor|2|1119|1119|*.Max|0",
"Flower\\Flower 1|plants\\Outdoor|3|1123|1123|*.Max|0",
"Flower\\Flower 1|plants\\Outdoor|4|1130|1130|*.Max|0",
"Flower\\Flower 1|plants\\Outdoor|5|1134|1135|*.Max|0",
"Flower\\Flower 1|plants\\Outdoor|7|1140|1142|*.Max|0",
"Flower\\Flower 1|plants\\Tree|1|1159|1163|*.Max|0",
"Flower\\Flower 1|plants\\Outdoor|286|1148|1148|*.Max|0",
"Flower\\Flower 2|plants\\Outdoor|10|1001|1079|*.Max|0",
"Flower\\Flower 2|plants\\Tree|6|1080|1110|*.Max|0",
"Flower\\Flower 2|plants\\Tree|37|1112|1200|*.Max|0",
"Flower\\Flower 3|plants\\Flower|215|1001|1008|*.Max|0",
"Flower\\Flower 3|plants\\Flower|223|1010|1027|*.Max|0",
"Flower\\Flower 3|plants\\Outdoor|89|1009|1009|*.Max|0",
"Flower\\Flower 3|plants\\Outdoor|90|1028|1077|*.Max|0",
"Flower\\Flower 3|plants\\Outdoor|140|1087|1088|*.Max|0|noooo",
"Flower\\Flower 3|plants\\Outdoor|142|1122|1122|*.Max|0|noooo",
"Flower\\Flower 3|plants\\Outdoor|143|1125|1125|*.Max|0|noooo",
"Flower\\Flower 3|plants\\Outdoor|144|1127|1131|*.Max|0",
"Flower\\Flower 3|plants\\Outdoor|149|1180|1184|*.Max|0",
"Flower\\Flower 3|plants\\Tree|124|1078|1126|*.Max|0",
"Flower\\Flower 3|plants\\Tree|173|1132|1179|*.Max|0",
"Flower\\Flower 3|plants\\Tree|221|1185|1200|*.Max|0",
"Flower\\Flower 4|plants\\Tree|303|1001|1026|*.Max|-200",
"Flower\\Flower 4|plants\\Tree|329|1238|1314|*.Max|0",
"Flower\\Flower 4|plants\\Tree|406|1316|1316|*.Max|0",
"Flower\\Flower 4|plants\\Tree|407|1337|1342|*.Max|0",
"Flower\\Flower 4|plants\\Tree|413|1384|1396|*.Max|0",
"Flower\\Flower 4|plants\\Outdoor|211|1315|1315|*.Max|0",
"Flower\\Flower 4|plants\\Outdoor|212|1343|1383|*.Max|0",
"Flower\\Flower 4|plants\\Flower|351|1027|1037|*.Max|-200",
"Flower\\Flower 4|plants\\Flower|361|1317|1336|*.Max|0",
"Flower\\Flower 5|plants\\Flower|241|1119|1151|*.Max|0",
"Flower\\Flower 5|plants\\Flower|274|1155|1155|*.Max|0",
"Flower\\Flower 5|plants\\Flower|275|1157|1196|*.Max|0|noooo",
"Flower\\Flower 5|plants\\Flower|315|1198|1200|*.Max|0",
"Flower\\Flower 5|plants\\Outdoor|154|1060|1074|*.Max|0",
"Flower\\Flower 5|plants\\Outdoor|169|1082|1118|*.Max|0",
"Flower\\Flower 5|plants\\Outdoor|206|1152|1154|*.Max|0",
"Flower\\Flower 5|plants\\Outdoor|209|1156|1157|*.Max|0",
"Flower\\Flower 5|plants\\Tree|237|1001|1059|*.Max|0",
"Flower\\Flower 5|plants\\Tree|296|1075|1081|*.Max|0",
"Flower\\Flower 5|Decor\\Decor|301|1197|1197|*.Max|0",
"Flower\\Flower 6|plants\\Flower|318|1001|1033|*.Max|0",
"Flower\\Flower 6|plants\\Outdoor|287|1034|1093|*.Max|0",
"Handle|Handle\\Closet|1|1001|1026|*.Max|0",
"Handle|Handle\\Closet|27|1101|1104|*.Max|0",
"Handle|Handle\\Door|1|1105|1139|*.Max|0",
"Heating\\FirePlace|Heating\\FirePlace|1|1001|1099|*.Max|0",
"Heating\\Radiator|Heating\\Radiator|1|1001|1060|*.Max|0",
"Hospital|Hospital|1|1001|1064|*.Max|0",
"Human|Human|1|1001|1106|*.Max|0",
"Kitchen\\Kitchen 1|Kitchen\\Stove|1|1000|1002|*.Max|0",
"Kitchen\\Kitchen 1|Kitchen\\Stove|4|1004|1023|*.Max|0",
"Kitchen\\Kitchen 1|Kitchen\\Stove|24|1300|1313|*.Max|0",
"Kitchen\\Kitchen 1|Kitchen\\Stove|38|1944|1946|*.Max|0",
"Kitchen\\Kitchen 1|Kitchen\\Stove|41|1967|1985|*.Max|0",
"Kitchen\\Kitchen 1|Kitchen\\Refrigerator|1|1200|1200|*.Max|0",
"Kitchen\\Kitchen 1|Kitchen\\Refrigerator|2|1208|1225|*.Max|0",
"Kitchen\\Kitchen 1|Kitchen\\Refrigerator|20|1988|1993|*.Max|0",
"Kitchen\\Kitchen 1|Kitchen\\Hood|1|1003|1003|*.Max|0",
"Kitchen\\Kitchen 1|Kitchen\\Hood|2|1947|1966|*.Max|0",
"Kitchen\\Kitchen 1|Kitchen\\Washing|1|1024|1025|*.Max|0",
"Kitchen\\Kitchen 1|Kitchen\\Washing|3|1102|1113|*.Max|0",
"Kitchen\\Kitchen 1|Kitchen\\Washing|15|1201|1207|*.Max|0",
"Kitchen\\Kitchen 1|Kitchen\\Washing|22|1986|1987|*.Max|0",
"Kitchen\\Kitchen 1|Kitchen\\Other|1|1122|1131|*.Max|0",
"Kitchen\\Kitchen 1|Kitchen\\Other|11|1900|1943|*.Max|0",
"Kitchen\\Kitchen 2|Kitchen\\Cabinet|11|1071|1110|*.Max|0",
"Kitchen\\Kitchen 2|Kitchen\\Other|55|1001|1070|*.Max|0",
"Light\\Candle|Decor\\Candle|1|1001|1052|*.Max|0",
"Light\\Ceil\\Ceil 1|Light\\Ceil|1|1001|1200|*.Max|0",
"Light\\Ceil\\Ceil 2|Light\\Ceil|201|1001|1198|*.Max|0",
"Light\\Ceil\\Ceil 3|Light\\Ceil|399|1001|1189|*.Max|0",
"Light\\Floor\\Floor 1|Light\\Floor|1|1001|1200|*.Max|0",
"Light\\Floor\\Floor 2|Light\\Floor|201|1001|1197|*.Max|0",
"Light\\Floor\\Floor 3|Light\\Floor|398|1001|1097|*.Max|0",
"Light\\Wall\\Wall 1|Light\\Wall|1|1001|1200|*.Max|0",
"Light\\Wall\\Wall 2|Light\\Wall|201|1001|1081|*.Max|0",
"Music|Music|1|1001|1051|*.Max|0",
"Office|Heating\\Cooling|24|1100|1104|*.Max|0",
"Office|Heating\\Cooling|29|1139|1139|*.Max|0",
"Office|Office\\Accessory|1|1001|1099|*.Max|0",
"Office|Office\\Accessory|100|1105|1138|*.Max|0",
"Other|Heating\\Cooling|30|1065|1065|*.Max|0|noooo",
"Other|Heating\\Cooling|31|1068|1068|*.Max|0|noooo",
"Other|Heating\\Cooling|32|1104|1106|*.Max|0",
"Other|Art Accessory\\Mirrors|33|1041|1041|*.Max|0",
"Other|Toy\\Interior|1|1013|1013|*.Max|0",
"Other|Heating\\Radiator|60|1003|1003|*.Max|0",
"Other|Sport|1|1008|1008|*.Max|0",
"Other|Other|1|1009|1010|*.Max|0",
"Other|Other|3|1014|1040|*.Max|0",
"Other|Other|30|1042|1103|*.Max|0",
"Outdoor\\Accessory|Outdoor\\Accessory|1|1001|1069|*.Max|0",
"Outdoor\\Building|Outdoor\\Building|1|1001|1109|*.Max|0",
"Outdoor\\Door|Door\\Exterior|1|1001|1004|*.Max|0",
"Outdoor\\Road|Outdoor\\Road|1|1001|1013|*.Max|0",
"Outdoor\\Road|Outdoor\\Road|14|1015|1148|*.Max|0",
"Outdoor\\Roof|Outdoor\\Roof|1|1001|1013|*.Max|0",
"Outdoor\\Shoping|Outdoor\\Shopping|1|1001|1027|*.Max|0",
"Outdoor\\Stone|Outdoor\\Stone|1|1001|1019|*.Max|0",
"Outdoor\\Wall|Outdoor\\Wall|1|1001|1014|*.Max|0",
"Shape|Shape|1|1001|1010|*.Max|0",
"Sport|Sport|2|1001|1189|*.Max|0",
"Table\\Table 1|Table\\Furniture|15|1003|1004|*.Max|0",
"Table\\Table 1|Table\\Furniture|17|1012|1012|*.Max|0",
"Table\\Table 1|Table\\Furniture|18|1016|1018|*.Max|0|noooo",
"Table\\Table 1|Table\\Furniture|21|1023|1029|*.Max|0",
"Table\\Table 1|Table\\Furniture|28|1033|1034|*.Max|0",
"Table\\Table 1|Table\\Furniture|30|1041|1043|*.Max|0",
"Table\\Table 1|Table\\Furniture|33|1055|1069|*.Max|0",
"Table\\Table 1|Table\\Furniture|48|1072|1080|*.Max|0",
"Table\\Table 1|Table\\Furniture|57|1083|1084|*.Max|0|noooo",
"Table\\Table 1|Table\\Furniture|59|1086|1087|*.Max|0",
"Table\\Table 1|Table\\Furniture|61|1091|1092|*.Max|0",
"Table\\Table 1|Table\\Furniture|63|1094|1098|*.Max|0",
"Table\\Table 1|Table\\Furniture|68|1100|1104|*.Max|0",
"Table\\Table 1|Table\\Furniture|73|1116|1123|*.Max|0",
"Table\\Table 1|Table\\Furniture|81|1179|1188|*.Max|0",
"Table\\Table 1|Table\\Computer|7|1030|1031|*.Max|0",
"Table\\Table 1|Table\\Computer|9|1037|1040|*.Max|0",
"Table\\Table 1|Table\\Computer|13|1046|1050|*.Max|0",
"Table\\Table 1|Table\\Computer|18|1158|1162|*.Max|0|noooo",
"Table\\Table 1|Table\\Office|1|1105|1114|*.Max|0",
"Table\\Table 1|Table\\Office|11|1124|1153|*.Max|0",
"Table\\Table 1|Table\\Office|41|1158|1161|*.Max|0",
"Table\\Table 1|Table\\Office|45|1189|1200|*.Max|0",
"Table\\Table 1|Table\\Table|1|1001|1002|*.Max|0",
"Table\\Table 1|Table\\Table|3|1005|1011|*.Max|0",
"Table\\Table 1|Table\\Table|10|1013|1022|*.Max|0",
"Table\\Table 1|Table\\Table|20|1032|1032|*.Max|0",
"Table\\Table 1|Table\\Table|21|1035|1036|*.Max|0",
"Table\\Table 1|Table\\Table|23|1044|1045|*.Max|0",
"Table\\Table 1|Table\\Table|25|1051|1054|*.Max|0",
"Table\\Table 1|Table\\Table|29|1070|1071|*.Max|0",
"Table\\Table 1|Table\\Table|31|1088|1090|*.Max|0",
"Table\\Table 1|Table\\Table|34|1093|1093|*.Max|0",
"Table\\Table 1|Table\\Table|35|1154|1154|*.Max|0",
"Table\\Table 1|Table\\Table|36|1163|1178|*.Max|0",
"Table\\Table 1|Closet\\Closet|278|1081|1084|*.Max|0",
"Table\\Table 1|Table\\Furniture|188|1099|1099|*.Max|0",
"Table\\Table 1|Table\\Table|58|1085|1085|*.Max|0",
"Table\\Table 1|Table\\Table|59|1115|1115|*.Max|0",
"Table\\Table 1|Closet\\Closet|300|1155|1157|*.Max|0",
"Table\\Table 2|Table\\Furniture|91|1238|1244|*.Max|0",
"Table\\Table 2|Table\\Furniture|98|1248|1248|*.Max|0",
"Table\\Table 2|Table\\Furniture|99|1254|1309|*.Max|0|nooooo",
"Table\\Table 2|Table\\Computer|23|1211|1223|*.Max|0|nooooo",
"Table\\Table 2|Table\\Computer|36|1310|1327|*.Max|0",
"Table\\Table 2|Table\\Computer|54|1330|1330|*.Max|0",
"Table\\Table 2|Table\\Computer|55|1332|1332|*.Max|0",
"Table\\Table 2|Table\\Computer|56|1249|1249|*.Max|0",
"Table\\Table 2|Table\\Computer|57|1251|1251|*.Max|0",
"Table\\Table 2|Table\\Office|57|1201|1237|*.Max|0",
"Table\\Table 2|Table\\Table|52|1252|1253|*.Max|0",
"Table\\Table 2|Table\\Table|54|1272|1272|*.Max|0",
"Table\\Table 2|Closet\\Closet|282|1245|1247|*.Max|0",
"Table\\Table 2|Closet\\Closet|285|1250|1250|*.Max|0",
"Table\\Table 2|Closet\\Shelf|66|1328|1329|*.Max|0",
"Table\\Table 2|Closet\\Shelf|68|1331|1331|*.Max|0",
"Toy|Toy\\Interior|2|1001|1026|*.Max|0",
"Toy|Toy\\Interior|27|1108|1167|*.Max|0",
"Toy|Toy\\Exterior|1|1027|1107|*.Max|0",
"Transport\\Bus|Transport\\Bus|1|1006|1013|*.Max|5",
"Transport\\Car|Transport\\Car|1|1001|1042|*.Max|0",
"Transport\\Cycle|Transport\\Cycle|1|1001|1008|*.Max|0",
"Transport\\Ship|Transport\\Ship|1|1006|1017|*.Max|5",
"Transport\\Transporter|Transport\\Other|1|1001|1045|*.Max|0",
"Window|Window|1|1001|1080|*.Max|0",
"Washing\\Washing 1|Kitchen\\Cabinet|51|1001|1002|*.Max|0",
"Washing\\Washing 1|Washing|1|1003|1029|*.Max|0",
"Washing\\Washing 1|Washing|28|1032|1033|*.Max|0",
"Washing\\Washing 1|Washing|30|1048|1048|*.Max|0",
"Washing\\Washing 1|Washing|31|1050|1052|*.Max|0",
"Washing\\Washing 1|Washing|34|1054|1082|*.Max|0",
"Washing\\Washing 1|Washing|63|1084|1218|*.Max|0",
"Washing\\Washing 2|Washing|198|1001|1068|*.Max|0",
"Persian\\Art Accessory\\Border|Art Accessory\\Borders|254|1001|1086|*.Max|0",
"Persian\\Art Accessory\\Panel|Art Accessory\\Panel|137|1001|1034|*.Max|0",
"Persian\\Balcony|Outdoor\\Balcony|1|1001|1021|*.Max|0",
"Persian\\Bed|Bed\\Bed|292|1001|1053|*.Max|0",
"Persian\\Bed|Bed\\Child|15|1054|1144|*.Max|0",
"Persian\\Book|Book|44|1001|1130|*.Max|0",
"Persian\\Book|Book|174|1132|1138|*.Max|0",
"Persian\\Brick|Art Accessory\\Brick|1|1001|1057|*.Max|0",
"Persian\\Building|Outdoor\\Building|110|1001|1004|*.Max|0",
"Persian\\Building|Outdoor\\Wall|15|1005|1005|*.Max|0",
"Persian\\Building|Outdoor\\Wall|15|1005|1005|*.Max|0",
"Persian\\Cabinet|Kitchen\\Cabinet|53|1001|1094|*.Max|0",
"Persian\\Carpet\\Carpet 1|Carpet|1|1001|1200|*.Max|0",
"Persian\\Carpet\\Carpet 2|Carpet|201|1001|1010|*.Max|0",
"Persian\\Chair\\Chair 1|Furniture\\Dining|91|1001|1001|*.Max|0",
"Persian\\Chair\\Chair 1|Furniture\\Dining|92|1047|1048|*.Max|0",
"Persian\\Chair\\Chair 1|Furniture\\Sofa|754|1002|1004|*.Max|0",
"Persian\\Chair\\Chair 1|Furniture\\Sofa|757|1016|1022|*.Max|0|nooooo",
"Persian\\Chair\\Chair 1|Furniture\\Sofa|764|1034|1036|*.Max|0",
"Persian\\Chair\\Chair 1|Furniture\\Sofa|767|1043|1046|*.Max|0|nooooo",
"Persian\\Chair\\Chair 1|Furniture\\Sofa|771|1049|1074|*.Max|0|nooooo",
"Persian\\Chair\\Chair 1|Furniture\\Chair|331|1010|1015|*.Max|0",
"Persian\\Chair\\Chair 1|Furniture\\Chair|337|1040|1040|*.Max|0",
"Persian\\Chair\\Chair 1|Furniture\\Office|22|1042|1042|*.Max|0",
"Persian\\Chair\\Chair 1|Table\\Furniture|155|1020|1021|*.Max|0",
"Persian\\Chair\\Chair 1|Table\\Furniture|157|1029|1030|*.Max|0",
"Persian\\Chair\\Chair 1|Table\\Furniture|159|1045|1046|*.Max|0",
"Persian\\Chair\\Chair 1|Table\\Furniture|161|1051|1052|*.Max|0",
"Persian\\Chair\\Chair 1|Table\\Furniture|163|1058|1058|*.Max|0",
"Persian\\Chair\\Chair 1|Table\\Furniture|164|1061|1062|*.Max|0",
"Persian\\Chair\\Chair 1|Table\\Furniture|166|1065|1066|*.Max|0",
"Persian\\Chair\\Chair 1|Table\\Furniture|168|1070|1071|*.Max|0",
"Persian\\Chair\\Exterior|Furniture\\Exterior|50|1001|1008|*.Max|0",
"Persian\\Closet|Closet\\Mirror|13|1001|1004|*.Max|0",
"Persian\\Closet|Closet\\Closet|286|1005|1018|*.Max|0",
"Persian\\Decor\\Decor|Decor\\Wall|62|1001|1002|*.Max|0",
"Persian\\Decor\\Decor|Decor\\Wall|64|1004|1013|*.Max|0",
"Persian\\Decor\\Decor|Decor\\Wall|74|1015|1015|*.Max|0",
"Persian\\Decor\\Decor|Decor\\Wall|75|1019|1019|*.Max|0",
"Persian\\Decor\\Decor|Decor\\Decor|284|1022|1035|*.Max|0",
"Persian\\Decor\\Decor|Table\\Furniture|170|1016|1016|*.Max|0",
"Persian\\Decor\\Decor|Table\\Furniture|171|1018|1018|*.Max|0",
"Persian\\Decor\\Decor|Closet\\Shelf|69|1017|1017|*.Max|0",
"Persian\\Decor\\Decor|Closet\\Shelf|70|1020|1021|*.Max|0",
"Persian\\Decor\\Fountain|Decor\\Fountain|1|1001|1016|*.Max|0",
"Persian\\Decor\\Frame|Decor\\Frame|20|1001|1149|*.Max|0",
"Persian\\Decor\\Frame 2|Decor\\Frame|169|1001|1006|*.Max|0",
"Persian\\Decor\\Frame 2|Decor\\Frame|175|1007|1200|*.Max|1",
"Persian\\Dishes|Dishes|466|1001|1008|*.Max|0",
"Persian\\Door|Door\\Door|96|1001|1041|*.Max|0",
"Persian\\Door|Door\\Exterior|5|1042|1062|*.Max|0",
"Persian\\Eatable|Eatable|227|1001|1020|*.Max|0",
"Persian\\Electric|Electric\\outlet|3|1006|1072|*.Max|0",
"Persian\\exterior equipment|Outdoor\\Sign|1|1001|1010|*.Max|0",
"Persian\\exterior equipment|Outdoor\\Sign|11|1012|1018|*.Max|0",
"Persian\\exterior equipment|Outdoor\\Sign|18|1064|1114|*.Max|0",
"Persian\\exterior equipment|Outdoor\\Accessory|70|1019|1038|*.Max|0",
"Persian\\exterior equipment|Outdoor\\Accessory|90|1042|1047|*.Max|0",
"Persian\\exterior equipment|Outdoor\\Accessory|96|1051|1051|*.Max|0",
"Persian\\exterior equipment|Outdoor\\Accessory|97|1059|1063|*.Max|0",
"Persian\\exterior equipment|Light\\Floor|495|1011|1011|*.Max|0",
"Persian\\exterior equipment|Door\\Exterior|26|1039|1041|*.Max|0",
"Persian\\exterior equipment|Door\\Exterior|29|1049|1050|*.Max|0",
"Persian\\exterior equipment|Outdoor\\Building|114|1052|1053|*.Max|0",
"Persian\\exterior equipment|Decor\\Fountain|17|1054|1057|*.Max|0",
"Persian\\exterior equipment|Furniture\\Exterior|58|1058|1058|*.Max|0",
"Persian\\exterior equipment|Light\\Ceil|588|1048|1048|*.Max|0",
"Persian\\exterior equipment|Outdoor\\Road|148|1115|1117|*.Max|0",
"Persian\\Flower\\Flower 1|plants\\Outdoor|253|1001|1001|*.Max|0",
"Persian\\Flower\\Flower Box|plants\\Outdoor|254|1001|1032|*.Max|0",
"Persian\\Handle|Handle\\Closet|31|1001|1084|*.Max|0",
"Persian\\Iphon|Electric\\Other|61|1001|1009|*.Max|0",
"Persian\\Kitchen|Kitchen\\Hood|22|1182|1187|*.Max|0",
"Persian\\Kitchen|Kitchen\\Accessory|1|1001|1181|*.Max|0",
"Persian\\Light\\Exterior Lights|Light\\Floor|496|1001|1088|*.Max|0",
"Persian\\Material\\Ceramic|Tile|1|1001|1084|*.Max|0",
"Persian\\Office\\Partition|Office\\Partition|1|1001|1042|*.Max|0|noooo",
"Persian\\Office\\Ceiling|Art Accessory\\ceiling|135|1001|1001|*.Max|0",
"Persian\\Other|Other|92|1002|1006|*.Max|0|noooo",
"Persian\\Other|Other|97|1011|1012|*.Max|0",
"Persian\\Other|Decor\\Decor|298|1001|1001|*.Max|0",
"Persian\\Other|Decor\\Decor|299|1003|1003|*.Max|0",
"Persian\\Other|Decor\\Decor|300|1010|1010|*.Max|0",
"Persian\\Railing|Railing|1|1001|1166|*.Max|0",
"Persian\\Religion|Religion|1|1001|1012|*.Max|0",
"Persian\\Shape|Shape|11|1001|1003|*.Max|0",
"Persian\\Shape|Shape|14|1005|1023|*.Max|0",
"Persian\\Shape|Shape|33|1026|1142|*.Max|0",
"Persian\\Stairs\\Escalator|Stairs\\Escalator|1|1001|1009|*.Max|0",
"Persian\\Table|Table\\Furniture|172|1001|1001|*.Max|0",
"Persian\\Table|Table\\Furniture|173|1004|1007|*.Max|0",
"Persian\\Table|Table\\Furniture|177|1038|1048|*.Max|0",
"Persian\\Table|Table\\Table|55|1002|1003|*.Max|0",
"Persian\\Table|Table\\Table|57|1008|1008|*.Max|0",
"Persian\\Table|Table\\Office|94|1009|1037|*.Max|0",
"Persian\\Transport\\Car|Transport\\Car|43|1001|1002|*.Max|0",
"Persian\\Washing|Washing|266|1001|1011|*.Max|0",
"Persian\\Washing|Washing|277|1032|1043|*.Max|0",
"Persian\\Washing|Kitchen\\Sink|1|1012|1031|*.Max|0"},
        delete_obj = {
"Canvas|Canvas|1|1001|1009|*.Max|0",
"Chair\\Chair 1|Canvas|1|1200|1207|*.Max|0",
"Chair\\Chair 1|Canvas|1|1200|1207|*.Max|19",
"Closet\\Closet 1|Canvas|1|1082|1085|*.Max|0",
"Door\\Closet|Canvas|1|1001|1006|*.Max|0",
"Kitchen\\Kitchen 1|Canvas|1|1072|1072|*.Max|0",
"Kitchen\\Kitchen 1|Canvas|1|1100|1101|*.Max|0",
"Other|Canvas|1|1001|1002|*.Max|0",
"Other|Canvas|1|1004|1007|*.Max|0",
"Other|Canvas|1|1011|1012|*.Max|0",
"Washing\\Washing 1|Canvas|1|1031|1031|*.Max|1",
"Persian\\3d plan\\Other|Canvas|1|1001|1005|*.Max|0",
"Persian\\3d plan\\Residential|Canvas|1|1001|1022|*.Max|0",
"Persian\\Chair\\Chair 1|Canvas|1|1005|1041|*.Max|0",
"Persian\\Chair\\Chair 2|Canvas|1|1001|1036|*.Max|0",
"Persian\\Cloth|Canvas|1|1001|1001|*.Max|0",
"Persian\\Decor\\Decor|Canvas|1|1003|1014|*.Max|0",
"Persian\\Electric|Canvas|1|1001|1005|*.Max|0",
"Persian\\Decor\\Frame 2|Canvas|1|1001|1200|*.Max|0",
"Persian\\Human|Canvas|1|1001|1010|*.Max|0",
"Persian\\Light\\Other|Canvas|1|1001|1001|*.Max|0",
"Persian\\Logo|Canvas|1|1001|1012|*.Max|0",
"Persian\\Other|Canvas|1|1007|1009|*.Max|0"},
        Mat = {
"Brick|Brick|1|1001|1034|*.Mat|0",
"Brick|Brick|340|1035|1040|*.Mat|0",
"Persian\\Brick\\Brick 1|Brick|35|1001|1200|*.Mat|0",
"Persian\\Brick\\Brick 2|Brick|235|1001|1105|*.Mat|0",
"CarPaint\\CarPaint 1|CarPaint|1|1001|1036|*.Mat|0",
"CarPaint\\CarPaint 2|CarPaint|37|1001|1031|*.Mat|0",
"Ceramic|Ceramic|1|1001|1102|*.Mat|0",
"Cloth\\Cloth 1|Cloth|1|1001|1069|*.Mat|0",
"Cloth\\Cloth 1|Cloth|574|1070|1073|*.Mat|0",
"Cloth\\Cloth 2|Cloth|70|1001|1136|*.Mat|0",
"Cloth\\Cloth 3|Cloth|206|1001|1145|*.Mat|0",
"Persian\\Cloth\\Cloth 1|Cloth|351|1001|1200|*.Mat|0",
"Persian\\Cloth\\Cloth 2|Cloth|551|1007|1029|*.Mat|0",
"Persian\\Cloth\\Cloth 2|Leather|454|1001|1006|*.Mat|0",
"Concrete|Concrete|1|1001|1049|*.Mat|0",
"Food\\Food 1|Eatable|1|1001|1035|*.Mat|0",
"Food\\Food 2|Eatable|36|1001|1031|*.Mat|0",
"Glass\\Glass 1|Glass|1|1001|1069|*.Mat|0",
"Glass\\Glass 2|Glass|70|1001|1069|*.Mat|0",
"Persian\\Glass|Glass|139|1001|1013|*.Mat|0",
"Ground\\Ground 1|Ground\\Ground|1|1001|1023|*.Mat|0|noooo",
"Ground\\Ground 1|Ground\\Ground|34|1026|1028|*.Mat|0",
"Ground\\Ground 1|Ground\\Ground|37|1031|1035|*.Mat|0",
"Ground\\Ground 1|Ground\\Ground|42|1050|1104|*.Mat|0",
"Ground\\Ground 1|Ground\\Asphalt|1|1010|1011|*.Mat|0",
"Ground\\Ground 1|Ground\\Asphalt|3|1014|1014|*.Mat|0",
"Ground\\Ground 1|Ground\\Asphalt|4|1016|1016|*.Mat|0",
"Ground\\Ground 1|Ground\\Asphalt|5|1018|1018|*.Mat|0",
"Ground\\Ground 1|Ground\\Asphalt|6|1036|1042|*.Mat|0",
"Ground\\Ground 1|Ground\\Floor|1|1012|1012|*.Mat|0",
"Ground\\Ground 1|Ground\\Floor|250|1024|1025|*.Mat|0",
"Ground\\Ground 1|Ground\\Floor|252|1029|1030|*.Mat|0",
"Ground\\Ground 1|Ground\\Floor|254|1043|1049|*.Mat|0",
"Ground\\Ground 2|Ground\\Ground|24|1001|1010|*.Mat|0|noooo",
"Ground\\Ground 2|Ground\\Ground|97|1051|1072|*.Mat|0",
"Ground\\Ground 2|Ground\\Ground|119|1082|1111|*.Mat|0",
"Ground\\Ground 2|Ground\\Floor|2|1006|1006|*.Mat|0",
"Ground\\Ground 2|Ground\\Floor|3|1011|1050|*.Mat|0",
"Ground\\Ground 2|Ground\\Floor|261|1073|1081|*.Mat|0",
"Persian\\Ground\\Grass|Ground\\Ground|149|1001|1054|*.Mat|0",
"Wall\\Wall 1|Ground\\Floor|43|1073|1075|*.Mat|0",
"Wall\\Wall 1|Ground\\Floor|46|1079|1079|*.Mat|0",
"Wall\\Wall 1|Ground\\Floor|47|1085|1085|*.Mat|0",
"Wall\\Wall 1|Ground\\Floor|48|1091|1092|*.Mat|0",
"Wall\\Wall 1|Wall\\Wall|1|1005|1005|*.Mat|0",
"Wall\\Wall 1|Wall\\Wall|2|1012|1012|*.Mat|0",
"Wall\\Wall 1|Wall\\Wall|3|1016|1020|*.Mat|0",
"Wall\\Wall 1|Wall\\Wall|8|1022|1023|*.Mat|0",
"Wall\\Wall 1|Wall\\Wall|10|1038|1040|*.Mat|0",
"Wall\\Wall 1|Wall\\Wall|13|1053|1053|*.Mat|0",
"Wall\\Wall 1|Wall\\Wall|14|1059|1062|*.Mat|0",
"Wall\\Wall 1|Wall\\Wall|18|1095|1103|*.Mat|0",
"Wall\\Wall 1|Ceramic|489|1001|1001|*.Mat|0",
"Wall\\Wall 1|Ceramic|490|1008|1008|*.Mat|0",
"Wall\\Wall 1|Ceramic|491|1011|1011|*.Mat|0",
"Wall\\Wall 1|Ceramic|492|1021|1021|*.Mat|0",
"Wall\\Wall 1|Ceramic|493|1027|1035|*.Mat|0",
"Wall\\Wall 1|Ceramic|502|1049|1049|*.Mat|0",
"Wall\\Wall 1|Ceramic|503|1054|1054|*.Mat|0",
"Wall\\Wall 1|Ceramic|504|1063|1064|*.Mat|0",
"Wall\\Wall 1|Ceramic|506|1071|1071|*.Mat|0",
"Wall\\Wall 1|Ceramic|507|1076|1077|*.Mat|0",
"Persian\\Floor\\Floor 1|Ground\\Floor|50|1001|1200|*.Mat|0",
"Leather\\Leather 1|Leather|1|1001|1200|*.Mat|0",
"Leather\\Leather 2|Leather|201|1001|1200|*.Mat|0",
"Leather\\Leather 3|Leather|401|1001|1053|*.Mat|0",
"Light|Light|1|1001|1012|*.Mat|0",
"Liquid\\Liquid 2|Liquid|1|1001|1029|*.Mat|0",
"Liquid\\Liquid 1|Liquid|30|1001|1047|*.Mat|0",
"Metal\\Metal 1|Metal|1|1001|1155|*.Mat|0",
"Metal\\Metal 1|Metal|242|1156|1158|*.Mat|0",
"Metal\\Metal 2|Metal|56|1001|1092|*.Mat|0",
"Metal\\Metal 3|Metal|156|1001|1086|*.Mat|0",
"Mineral|Mineral|1|1001|1023|*.Mat|0",
"Organic|Organic|1|1001|1158|*.Mat|0",
"Other|Other|1|1001|1075|*.Mat|0",
"Plastic\\Plastic 1|Plastic|1|1001|1055|*.Mat|0",
"Plastic\\Plastic 1|Plastic|143|1056|1057|*.Mat|0",
"Plastic\\Plastic 2|Plastic|56|1001|1087|*.Mat|0",
"Porcelain|Porcelain|1|1001|1015|*.Mat|0",
"SSS|SSS|1|1001|1017|*.Mat|0",
"Stone\\Stone 1|Stone|1|1001|1043|*.Mat|0",
"Stone\\Stone 1|Stone|395|1044|1070|*.Mat|0",
"Stone\\Stone 2|Stone|44|1001|1118|*.Mat|0",
"Stone\\Stone 3|Stone|162|1001|1117|*.Mat|0",
"Persian\\Stone|Stone|279|1001|1116|*.Mat|0",
"Tile|Ceramic|103|1001|1120|*.Mat|0",
"Tile|Ceramic|488|1121|1121|*.Mat|0",
"Persian\\Tile\\Tile 1|Ceramic|223|1001|1200|*.Mat|0",
"Persian\\Tile\\Tile 2|Ceramic|423|1001|1065|*.Mat|0",
"Wall\\Wall 2|Wall\\Wallpaper|1|1001|1141|*.Mat|0",
"Wall\\Wall 3|Wall\\Wallpaper|42|1001|1109|*.Mat|0",
"Wall\\Wall 3|Wall\\Wall|27|1120|1122|*.Mat|0",
"Wall\\Wall 3|Brick|346|1110|1115|*.Mat|0",
"Wall\\Wall 3|Ground\\Floor|270|1116|1121|*.Mat|0",
"Persian\\Wallpaper\\Wall 4|Wall\\Wallpaper|151|1001|1106|*.Mat|0",
"Persian\\Wallpaper\\Wall 1|Wall\\Wallpaper|257|1001|1200|*.Mat|0",
"Persian\\Wallpaper\\Wall 2|Wall\\Wallpaper|457|1001|1100|*.Mat|0",
"Persian\\Wallpaper\\Wall 3|Wall\\Wallpaper|557|1001|1200|*.Mat|0",
"Wood\\Wood 1|Wood\\Wood|1|1001|1002|*.Mat|0",
"Wood\\Wood 1|Wood\\Wood|3|1005|1006|*.Mat|0",
"Wood\\Wood 1|Wood\\Wood|5|1009|1012|*.Mat|0",
"Wood\\Wood 1|Wood\\Wood|9|1014|1019|*.Mat|0",
"Wood\\Wood 1|Wood\\Wood|15|1021|1027|*.Mat|0",
"Wood\\Wood 1|Wood\\Wood|22|1029|1038|*.Mat|0",
"Wood\\Wood 1|Wood\\Wood|32|1040|1060|*.Mat|0",
"Wood\\Wood 1|Wood\\Wood|53|1069|1070|*.Mat|0",
"Wood\\Wood 1|Wood\\Wood|55|1072|1072|*.Mat|0",
"Wood\\Wood 1|Wood\\Wood|56|1076|1077|*.Mat|0",
"Wood\\Wood 1|Wood\\Wood|382|1080|1082|*.Mat|0",
"Wood\\Wood 1|Wood\\Wood|385|1087|1090|*.Mat|0",
"Wood\\Wood 1|Wood\\Wood|389|1092|1101|*.Mat|0",
"Wood\\Wood 1|Wood\\Wood|399|1104|1113|*.Mat|0",
"Wood\\Wood 1|Wood\\Wood|409|1172|1172|*.Mat|0",
"Wood\\Wood 1|Wood\\Tile|1|1003|1004|*.Mat|0",
"Wood\\Wood 1|Wood\\Tile|3|1007|1007|*.Mat|0",
"Wood\\Wood 1|Wood\\Tile|4|1013|1013|*.Mat|0",
"Wood\\Wood 1|Wood\\Tile|5|1020|1020|*.Mat|0",
"Wood\\Wood 1|Wood\\Tile|6|1028|1028|*.Mat|0",
"Wood\\Wood 1|Wood\\Tile|7|1039|1039|*.Mat|0",
"Wood\\Wood 1|Wood\\Tile|8|1061|1068|*.Mat|0",
"Wood\\Wood 1|Wood\\Tile|16|1071|1071|*.Mat|0",
"Wood\\Wood 1|Wood\\Tile|17|1073|1075|*.Mat|0",
"Wood\\Wood 1|Wood\\Tile|20|1078|1079|*.Mat|0",
"Wood\\Wood 1|Wood\\Tile|149|1083|1086|*.Mat|0",
"Wood\\Wood 1|Wood\\Tile|153|1091|1091|*.Mat|0",
"Wood\\Wood 1|Wood\\Tile|154|1102|1103|*.Mat|0",
"Wood\\Wood 1|Wood\\Tile|156|1114|1171|*.Mat|0",
"Wood\\Wood 1|Wood\\Tile|214|1173|1173|*.Mat|0",
"Wood\\Wood 2|Wood\\Wood|58|1001|1026|*.Mat|0",
"Wood\\Wood 2|Wood\\Wood|84|1093|1123|*.Mat|0",
"Wood\\Wood 2|Wood\\Wood|115|1145|1164|*.Mat|0",
"Wood\\Wood 2|Wood\\Tile|22|1027|1092|*.Mat|0",
"Wood\\Wood 2|Wood\\Tile|88|1124|1144|*.Mat|0",
"Wood\\Wood 3|Wood\\Wood|135|1011|1141|*.Mat|0",
"Wood\\Wood 3|Wood\\Tile|109|1001|1010|*.Mat|0",
"Wood\\Wood 4|Wood\\Wood|266|1001|1012|*.Mat|0",
"Wood\\Wood 4|Wood\\Wood|278|1016|1066|*.Mat|0",
"Wood\\Wood 4|Wood\\Wood|329|1082|1117|*.Mat|0",
"Wood\\Wood 4|Wood\\Wood|365|1130|1141|*.Mat|0",
"Wood\\Wood 4|Wood\\Tile|119|1013|1015|*.Mat|0",
"Wood\\Wood 4|Wood\\Tile|122|1067|1081|*.Mat|0",
"Wood\\Wood 4|Wood\\Tile|137|1118|1129|*.Mat|0",
"Persian\\Wood|Wood\\Wood|377|1001|1005|*.Mat|0",
"Persian\\MDF\\MDF 2|Wood\\Wood|410|1001|1001|*.Mat|0",
"Persian\\MDF\\MDF 2|Wood\\Wood|411|1003|1003|*.Mat|0",
"Persian\\MDF\\MDF 2|Wood\\Wood|412|1005|1005|*.Mat|0",
"Persian\\MDF\\MDF 2|Wood\\Wood|413|1007|1007|*.Mat|0",
"Persian\\MDF\\MDF 2|Wood\\Wood|414|1009|1009|*.Mat|0",
"Persian\\MDF\\MDF 2|Wood\\Wood|415|1011|1011|*.Mat|0",
"Persian\\MDF\\MDF 2|Wood\\Wood|416|1013|1013|*.Mat|0",
"Persian\\MDF\\MDF 2|Wood\\Wood|417|1015|1015|*.Mat|0",
"Persian\\MDF\\MDF 2|Wood\\Wood|418|1017|1017|*.Mat|0",
"Persian\\MDF\\MDF 2|Wood\\Wood|419|1019|1019|*.Mat|0",
"Persian\\MDF\\MDF 2|Wood\\Wood|420|1021|1021|*.Mat|0",
"Persian\\MDF\\MDF 2|Wood\\Wood|421|1023|1023|*.Mat|0",
"Persian\\MDF\\MDF 2|Wood\\Wood|422|1025|1025|*.Mat|0",
"Persian\\MDF\\MDF 2|Wood\\Wood|423|1027|1027|*.Mat|0",
"Persian\\MDF\\MDF 2|Wood\\Wood|424|1029|1029|*.Mat|0",
"Persian\\MDF\\MDF 2|Wood\\Wood|425|1031|1031|*.Mat|0",
"Persian\\MDF\\MDF 2|Wood\\Wood|426|1033|1033|*.Mat|0",
"Persian\\MDF\\MDF 2|Wood\\Wood|427|1035|1035|*.Mat|0",
"Persian\\MDF\\MDF 2|Wood\\Tile|215|1002|1002|*.Mat|0",
"Persian\\MDF\\MDF 2|Wood\\Tile|216|1004|1004|*.Mat|0",
"Persian\\MDF\\MDF 2|Wood\\Tile|217|1006|1006|*.Mat|0",
"Persian\\MDF\\MDF 2|Wood\\Tile|218|1008|1008|*.Mat|0",
"Persian\\MDF\\MDF 2|Wood\\Tile|219|1010|1010|*.Mat|0",
"Persian\\MDF\\MDF 2|Wood\\Tile|220|1012|1012|*.Mat|0",
"Persian\\MDF\\MDF 2|Wood\\Tile|221|1014|1014|*.Mat|0",
"Persian\\MDF\\MDF 2|Wood\\Tile|222|1016|1016|*.Mat|0",
"Persian\\MDF\\MDF 2|Wood\\Tile|223|1018|1018|*.Mat|0",
"Persian\\MDF\\MDF 2|Wood\\Tile|224|1020|1020|*.Mat|0",
"Persian\\MDF\\MDF 2|Wood\\Tile|225|1022|1022|*.Mat|0",
"Persian\\MDF\\MDF 2|Wood\\Tile|226|1024|1024|*.Mat|0",
"Persian\\MDF\\MDF 2|Wood\\Tile|227|1026|1026|*.Mat|0",
"Persian\\MDF\\MDF 2|Wood\\Tile|228|1028|1028|*.Mat|0",
"Persian\\MDF\\MDF 2|Wood\\Tile|229|1030|1030|*.Mat|0",
"Persian\\MDF\\MDF 2|Wood\\Tile|230|1032|1032|*.Mat|0",
"Persian\\MDF\\MDF 2|Wood\\Tile|231|1034|1034|*.Mat|0",
"Persian\\MDF\\MDF 2|Wood\\Tile|232|1036|10472|*.Mat|0"},
        cad = {
"Plan\\Art Accessory\\Ceiling|Plan\\Art Accessory\\Ceiling|1|1001|1200|*.dwg|0",
"Plan\\Bed\\Bed 1|Plan\\Bed|1|1001|1200|*.dwg|0",
"Plan\\Chair\\Chair 1|Plan\\Chair|1|1001|1200|*.dwg|0",
"Plan\\Furniture\\Furniture 1|Plan\\Furniture|1|1001|1200|*.dwg|0",
"Plan\\Human\\Human 1|Plan\\Human|1|1001|1200|*.dwg|0",
"Plan\\Table\\Table 1|Plan\\Table|1|1001|1200|*.dwg|0",
"Plan\\Tree\\Tree 1|Plan\\Tree|1|1001|1200|*.dwg|0",
"View\\Book\\Book 1|View\\Book|1|1001|1200|*.dwg|0",
"View\\Chair\\Chair 1|View\\Chair|1|1001|1200|*.dwg|0",
"View\\Cloth\\Cloth 1|View\\Cloth|1|1001|1200|*.dwg|0",
"View\\Curtain\\Curtain 1|View\\Curtain|1|1001|1200|*.dwg|0",
"View\\Flower\\Flower 1|View\\Flower|1|1001|1200|*.dwg|0",
"View\\Kitchen\\Kitchen 1|View\\Kitchen|1|1001|1200|*.dwg|0",
"View\\Personaj\\Personaj 1|View\\Personaj|1|1001|1200|*.dwg|0",
"View\\Tree\\Tree 1|View\\Tree|1|1001|1200|*.dwg|0"},
        hdr = {
"Interior 1|Interior|1|1001|1200|*.hdr|0",
"Outdoor 1|Outdoor|1|1001|1200|*.hdr|0"},
        Texture = {
"Alpha_Bump|Alpha_Bump|1|1001|1200|*.*|0",
"Brick|Brick|1|1001|1200|*.*|0",
"concrete|concrete|1|1001|1200|*.*|0",
"Cornice|Cornice|1|1001|1200|*.*|0",
"Dirt\\Dirt 1|Dirt|1|1001|1200|*.*|0",
"Dirt\\Dirt 2|Dirt|1|1001|1200|*.*|0",
"Dirt\\Dirt 3|Dirt|1|1001|1200|*.*|0",
"fabric|fabric|1|1001|1200|*.*|0",
"Fire|Fire|1|1001|1200|*.*|0",
"Floor\\Margin|Floor\\Margin|1|1001|1200|*.*|0",
"Floor\\Parquet|Floor\\Parquet|1|1001|1200|*.*|0",
"Floor\\Pattern|Floor\\Pattern|1|1001|1200|*.*|0",
"Glass|Glass|1|1001|1200|*.*|0",
"Glaze|Glaze|1|1001|1200|*.*|0",
"Grass|Grass|1|1001|1200|*.*|0",
"Ground\\Ground 1|Ground\\Ground|1|1001|1200|*.*|0",
"Ground\\Soil|Ground\\Soil|1|1001|1200|*.*|0",
"Leather|Leather|1|1001|1200|*.*|0",
"Liquid|Liquid|1|1001|1200|*.*|0",
"Mazhabi|Mazhabi|1|1001|1200|*.*|0",
"Metal|Metal|1|1001|1200|*.*|0",
"Organic|Organic|1|1001|1200|*.*|0",
"pattern|pattern|1|1001|1200|*.*|0",
"Shrinkage|Shrinkage|1|1001|1200|*.*|0",
"Slimi|Slimi|1|1001|1200|*.*|0",
"Stone\\Stone 1|Stone|1|1001|1200|*.*|0",
"Stone\\Stone 2|Stone|1|1001|1200|*.*|0",
"Stone\\Stone 3|Stone|1|1001|1200|*.*|0",
"Stone\\Stone 4|Stone|1|1001|1200|*.*|0",
"Stone\\Stone 5|Stone|1|1001|1200|*.*|0",
"Stone\\Stone 6|Stone|1|1001|1200|*.*|0",
"Wall\\Dirt Wall|Wall\\Dirt Wall|1|1001|1200|*.*|0",
"Wall\\Wallpaper 1|Wall\\Wallpaper|1|1001|1200|*.*|0",
"Wood\\Wood 1|Wood|1|1001|1200|*.*|0",
"Wood\\Wood 2|Wood|1|1001|1200|*.*|0",
"Wood\\Wood 3|Wood|1|1001|1200|*.*|0"},
        Background_ = {
"Sky\\Sky 1|Sky|1|1001|1200|*.*|0",
"Sky\\Sky 2|Sky|1|1001|1200|*.*|0",
"Sky\\Sky 3|Sky|1|1001|1200|*.*|0",
"Sky\\Sky 4|Sky|1|1001|1200|*.*|0",
"Tehran\\Tehran 1|Tehran|1|1001|1200|*.*|0",
"View\\View 1|View|1|1001|1200|*.*|0",
"View\\View 2|View|1|1001|1200|*.*|0"},
        Pic = {
"Animals\\Animals 1|Animals\\Animals|1|1001|1200|*.*|0",
"Animals\\Fish|Animals\\Fish|1|1001|1200|*.*|0",
"Animals\\Birds|Animals\\Birds|1|1001|1200|*.*|0",
"Board|Board|1|1001|1200|*.*|0",
"Building|Building|1|1001|1200|*.*|0",
"Car|Car|1|1001|1200|*.*|0",
"frame_pic\\frame_pic 1|frame_pic|1|1001|1200|*.*|0",
"frame_pic\\frame_pic 2|frame_pic|1|1001|1200|*.*|0",
"frame_pic\\frame_pic 3|frame_pic|1|1001|1200|*.*|0",
"frame_pic\\frame_pic 4|frame_pic|1|1001|1200|*.*|0",
"Lens Effects\\Lens Effects 1|Lens Effects|1|1001|1200|*.*|0",
"Lighting|Lighting|1|1001|1200|*.*|0",
"Other|Other|1|1001|1200|*.*|0",
"Personaj\\Black|Personaj\\Black|1|1001|1200|*.*|0",
"Personaj\\Personaj 1|Personaj\\Personaj|1|1001|1200|*.*|0",
"Personaj\\Personaj 2|Personaj\\Personaj|1|1001|1200|*.*|0",
"Personaj\\Personaj 3|Personaj\\Personaj|1|1001|1200|*.*|0",
"Personaj\\Personaj 4|Personaj\\Personaj|1|1001|1200|*.*|0",
"Personaj\\Personaj 5|Personaj\\Personaj|1|1001|1200|*.*|0",
"Shopping|Shopping|1|1001|1200|*.*|0",
"Tree|Tree|1|1001|1200|*.*|0"
    };
        
        #endregion

        /// <summary>
        /// Only builds the controls from the markup. Event wiring, the registry scan and the
        /// download all begin in Window_Loaded.
        /// </summary>
        public update_to_new()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Root folder of the plugin library. Every path in this window is built by appending to
        /// it, with backslash and forward-slash separators mixed, which Windows treats alike. It
        /// must hold a value before the window is shown, because Window_Loaded reads it straight
        /// away.
        /// </summary>
        public string vnpluginroot { get; set; }
        //Copy Objects
        #region  Functions
        public void CopyFiles(string SourceDirectory, string TargetDirectory, int number1, int from, int to, string extens, int interval, string folder, bool delete)
        {

            // Scans one source folder for files matching extens. Each file whose number falls in
            // from..to is moved (delete true) or copied (delete false) into TargetDirectory\\File
            // under a new number, together with its large and small previews and any MS scripts.
            // The number is the file name without .MAX or .MAT, shifted by interval. Each call
            // handles one table row, so a folder shared by several rows is scanned once per row,
            // and each scan acts only on its own row's range. Failures on a file are swallowed and
            // the loop moves on.
            DirectoryInfo dir_sorce = new DirectoryInfo(SourceDirectory + folder);
            // The target and its File subfolder are made even when the source folder is missing,
            // so every row leaves its target folders in place.
            Directory.CreateDirectory(TargetDirectory);
            DirectoryInfo dir_traget = new DirectoryInfo(TargetDirectory + "\\File");
            if (!dir_traget.Exists)
            {
                dir_traget.Create();
            }
            // Pic, SmallPic and MS are created only when the data folder exists. Previews are
            // looked up in SourceDirectory\\Pic, beside the data folder, while MS scripts sit
            // inside the data folder itself.
            if (Directory.Exists(SourceDirectory + folder))
            {
              Directory.CreateDirectory(TargetDirectory + "\\Pic\\");
                Directory.CreateDirectory(TargetDirectory + "\\SmallPic\\");
                Directory.CreateDirectory(TargetDirectory + "\\MS\\");
                
                
           


                    // The file list is taken once, so files moved during the loop are not seen
                    // again.
                    FileInfo[] file_ = dir_sorce.GetFiles(extens);
                int y = 0;
                for (int i = 0; i < file_.Length; i++)
                {
                    // ToUpper lets .max, .Max and .MAX all be stripped. For 1002.max this leaves
                    // 1002.
                    string f_n = file_[i].Name.ToUpper().Replace(".MAX", "");
                    f_n = f_n.Replace(".MAT", "");
                    int file_number_inInteger = 0;
                    // A name that is not a plain integer leaves the number at 0. Every from value
                    // in the tables is 1000 or more and every interval is small, so such a file
                    // fails the range test and is skipped.
                    try
                    {
                        file_number_inInteger = int.Parse(f_n);
                    }
                    catch
                    {

                    }
                    // y is the file's offset inside the row's range, and the new name is 1000 +
                    // number1 + y. Take the row Chair\\Chair 1|Furniture\\Chair|3|1021|1152 with
                    // interval 0: file 1021 gets y = 0 and becomes 1003, and 1152 becomes 1134.
                    // The next row for that target starts at number1 135, so its 1154 becomes 1135
                    // and the numbering runs on without a gap.
                    y = file_number_inInteger - from + interval;

                    // A file is taken only when its shifted number lies in from..to, both previews
                    // N.jpg and 0N.jpg exist, and File has nothing under the new name yet. With
                    // interval -1 on the ceiling row, file 1002 is tested as 1001, its previews
                    // are 1001.jpg and 01001.jpg, y = 1002 - 1001 - 1 = 0, and it becomes 1001.
                    // The last test keeps a rerun from touching a file already brought over.
                    if (file_number_inInteger + interval >= from && file_number_inInteger + interval <= to && File.Exists(SourceDirectory + "\\Pic\\" + (file_number_inInteger + interval) + ".jpg") && File.Exists(SourceDirectory + "\\Pic\\0" + (file_number_inInteger + interval) + ".jpg") && !File.Exists(dir_traget.FullName + "\\" + (1000 + number1 + y) + file_[i].Extension))
                    {
                        // delete is true for rows with seven fields, so those are moved. Rows with
                        // an eighth field are copied here, and delete_1 removes their sources
                        // later.
                        if (delete)
                        {
                            try
                            {
                                // Attributes are reset to Normal before each move so a read-only
                                // source does not block it. A failure of the reset itself is
                                // ignored.
                                try {
                                    File.SetAttributes(file_[i].FullName, FileAttributes.Normal);
                                } catch { }
                                // The model file keeps its own extension, and its previews take
                                // the same new number. If any step in this block throws, the catch
                                // leaves the steps already done in place and the rest of this
                                // file's items in the source.
                                File.Move(file_[i].FullName, dir_traget.FullName + "\\" + (1000 + number1 + y) + file_[i].Extension);
                                try {
                                    File.SetAttributes(SourceDirectory + "\\Pic\\" + (file_number_inInteger + interval) + ".jpg", FileAttributes.Normal);
                                } catch { }
                                // The large preview N.jpg from SourceDirectory\\Pic becomes
                                // Target\\Pic under the new number.
                                File.Move(SourceDirectory + "\\Pic\\" + (file_number_inInteger + interval)  +".jpg", TargetDirectory + "\\Pic\\" + (1000 + number1 + y) + ".jpg");
                                try {
                                    File.SetAttributes(SourceDirectory + "\\Pic\\0" + (file_number_inInteger + interval) + ".jpg", FileAttributes.Normal);
                                } catch { }
                                // The 0-prefixed preview, for example 01001.jpg when N is 1001,
                                // becomes the small preview in SmallPic.
                                File.Move(SourceDirectory + "\\Pic\\0" + (file_number_inInteger + interval) + ".jpg", TargetDirectory + "\\SmallPic\\" + (1000 + number1 + y) + ".jpg");
                                // MS scripts are optional. Each of N.ms, N.mse, 0N.ms and 0N.mse
                                // is taken only if it exists. It is renamed to the new number with
                                // an upper-case extension, and the 0 prefix is kept. For example,
                                // MS\\1001.ms becomes MS\\1001.MS for the first file of a row
                                // whose number1 is 1.
                                if (File.Exists(SourceDirectory + folder + "\\MS\\" + (file_number_inInteger + interval) + ".ms"))
                                {
                                    File.Move(SourceDirectory + folder + "\\MS\\" + (file_number_inInteger + interval) + ".ms", TargetDirectory + "\\MS\\" + (1000 + number1 + y) + ".MS");
                                }
                                if (File.Exists(SourceDirectory + folder + "\\MS\\" + (file_number_inInteger + interval) + ".mse"))
                                {
                                    File.Move(SourceDirectory + folder + "\\MS\\" + (file_number_inInteger + interval) + ".mse", TargetDirectory + "\\MS\\" + (1000 + number1 + y) + ".MSE");
                                }
                                if (File.Exists(SourceDirectory + folder + "\\MS\\0" + (file_number_inInteger + interval) + ".ms"))
                                {
                                    File.Move(SourceDirectory + folder + "\\MS\\0" + (file_number_inInteger + interval) + ".ms", TargetDirectory + "\\MS\\0" + (1000 + number1 + y) + ".MS");
                                }
                                if (File.Exists(SourceDirectory + folder + "\\MS\\0" + (file_number_inInteger + interval) + ".mse"))
                                {
                                    File.Move(SourceDirectory + folder + "\\MS\\0" + (file_number_inInteger + interval) + ".mse", TargetDirectory + "\\MS\\0" + (1000 + number1 + y) + ".MSE");
                                }
                            }
                            catch
                            {

                            }
                        }
                        else
                        {
                            try
                            {
                                // The copy branch mirrors the move branch step for step and leaves
                                // the sources in place; delete_1 removes them once the target copy
                                // exists.
                                try {
                                    File.SetAttributes(file_[i].FullName, FileAttributes.Normal);
                                } catch { }
                                // File.Copy without overwrite. The new-name test above has already
                                // made sure the target is free.
                                File.Copy(file_[i].FullName, dir_traget.FullName + "\\" + (1000 + number1 + y) + file_[i].Extension);
                                try {
                                    File.SetAttributes(SourceDirectory + "\\Pic\\" + (file_number_inInteger + interval) + ".jpg", FileAttributes.Normal);
                                } catch { }
                                File.Copy(SourceDirectory + "\\Pic\\" + (file_number_inInteger + interval) + ".jpg", TargetDirectory + "\\Pic\\" + (1000 + number1 + y) + ".jpg");
                                try {
                                    File.SetAttributes(SourceDirectory + "\\Pic\\0" + (file_number_inInteger + interval) + ".jpg", FileAttributes.Normal);
                                } catch { }
                                File.Copy(SourceDirectory + "\\Pic\\0" + (file_number_inInteger + interval) + ".jpg", TargetDirectory + "\\SmallPic\\" + (1000 + number1 + y) + ".jpg");
                                if (File.Exists(SourceDirectory + folder + "\\MS\\" + (file_number_inInteger + interval) + ".ms"))
                                {
                                    File.Copy(SourceDirectory + folder + "\\MS\\" + (file_number_inInteger + interval) + ".ms", TargetDirectory + "\\MS\\" + (1000 + number1 + y) + ".MS");
                                }
                                if (File.Exists(SourceDirectory + folder + "\\MS\\" + (file_number_inInteger + interval) + ".mse"))
                                {
                                    File.Copy(SourceDirectory + folder + "\\MS\\" + (file_number_inInteger + interval) + ".mse", TargetDirectory + "\\MS\\" + (1000 + number1 + y) + ".MSE");
                                }
                                if (File.Exists(SourceDirectory + folder + "\\MS\\0" + (file_number_inInteger + interval) + ".ms"))
                                {
                                    File.Copy(SourceDirectory + folder + "\\MS\\0" + (file_number_inInteger + interval) + ".ms", TargetDirectory + "\\MS\\0" + (1000 + number1 + y) + ".MS");
                                }
                                if (File.Exists(SourceDirectory + folder + "\\MS\\0" + (file_number_inInteger + interval) + ".mse"))
                                {
                                    File.Copy(SourceDirectory + folder + "\\MS\\0" + (file_number_inInteger + interval) + ".mse", TargetDirectory + "\\MS\\0" + (1000 + number1 + y) + ".MSE");
                                }
                            }
                            catch 
                            {

                            }

                        }



                    }
                }









            }

        }

        public void delete_1(string SourceDirectory, string TargetDirectory, int number1, int from, int to, string extens, int interval, string folder,bool delete)
        {

            // Removes from a source folder the files of one row, along with their previews, help
            // texts and scripts, then prunes folders left empty. With delete false, a file goes
            // only if its renamed copy already exists in TargetDirectory\\File, so this clears
            // only what CopyFiles carried over. With delete true, every file in range goes,
            // whether or not it was copied. It takes the same arguments as CopyFiles, computes the
            // new name the same way, and also creates the target folders before deleting anything.
            DirectoryInfo dir_sorce = new DirectoryInfo(SourceDirectory + folder);
            Directory.CreateDirectory(TargetDirectory);
            DirectoryInfo dir_traget = new DirectoryInfo(TargetDirectory + "\\File");
            if (!dir_traget.Exists)
            {
                dir_traget.Create();
            }
            // Nothing is deleted or pruned when the data folder is absent.
            if (Directory.Exists(SourceDirectory + folder))
            {
                Directory.CreateDirectory(TargetDirectory + "\\Pic\\");
                Directory.CreateDirectory(TargetDirectory + "\\SmallPic\\");
                Directory.CreateDirectory(TargetDirectory + "\\MS\\");








                FileInfo[] file_ = dir_sorce.GetFiles(extens);
                int y = 0;
                for (int i = 0; i < file_.Length; i++)
                {
                    // Same number parsing and offset as CopyFiles, so the target name tested below
                    // is exactly the one CopyFiles would have written.
                    string f_n = file_[i].Name.ToUpper().Replace(".MAX", "");
                    f_n = f_n.Replace(".MAT", "");
                    int file_number_inInteger = 0;
                    try
                    {
                        file_number_inInteger = int.Parse(f_n);
                    }
                    catch
                    {

                    }
                    y = file_number_inInteger - from + interval;

                    // The single | evaluates both sides; either an existing target copy or delete
                    // being true allows the deletion. As in CopyFiles, both previews must still be
                    // in the source Pic folder.
                    if (file_number_inInteger + interval >= from && file_number_inInteger + interval <= to && File.Exists(SourceDirectory + "\\Pic\\" + (file_number_inInteger + interval) + ".jpg") && File.Exists(SourceDirectory + "\\Pic\\0" + (file_number_inInteger + interval) + ".jpg") && ( File.Exists(dir_traget.FullName + "\\" + (1000 + number1 + y) + file_[i].Extension)  | delete  ))
                    {
                        // Each deletion has its own try, so one failure, such as a file held open,
                        // does not stop the others.
                        try
                        {
                            File.SetAttributes(file_[i].FullName, FileAttributes.Normal);
                        }
                        catch {

                        }
                        try
                        {
                            File.Delete(file_[i].FullName);
                        }
                        catch
                        {

                        }
                        
                        try
                        {
                            File.SetAttributes(SourceDirectory + "\\Pic\\" + (file_number_inInteger + interval) + ".jpg", FileAttributes.Normal);

                        }
                        catch
                        {
                        }
                        try
                        {
                            // The large preview in Pic is deleted here; the small 0N preview
                            // follows below.
                            File.Delete(SourceDirectory + "\\Pic\\" + (file_number_inInteger + interval) + ".jpg");

                        }
                        catch
                        {

                        }
                        // A text file named by the shifted number minus 1000 is removed from Pic,
                        // so number 1001 maps to 1.txt.
                        try
                        {
                            File.SetAttributes(SourceDirectory + "\\Pic\\" + (file_number_inInteger + interval-1000) + ".txt", FileAttributes.Normal);

                        }
                        catch
                        {
                        }
                        try
                        {
                            File.Delete(SourceDirectory + "\\Pic\\" + (file_number_inInteger + interval-1000) + ".txt");

                        }
                        catch
                        {

                        }
                      
                        try
                        {
                            File.SetAttributes(SourceDirectory + "\\Pic\\0" + (file_number_inInteger + interval) + ".jpg", FileAttributes.Normal);

                        }
                        catch
                        {

                        }
                        try
                        {
                            File.Delete(SourceDirectory + "\\Pic\\0" + (file_number_inInteger + interval) + ".jpg");

                        }
                        catch
                        {

                        }
                        // Scripts are deleted without an existence check. File.Delete on a missing
                        // file does nothing, and a missing folder throws into the empty catch.
                        try
                        {
                            File.Delete(SourceDirectory + folder + "\\MS\\" + (file_number_inInteger + interval) + ".ms");

                        }
                        catch
                        {

                        }
                        try
                        {
                            File.Delete(SourceDirectory + folder + "\\MS\\" + (file_number_inInteger + interval) + ".mse");

                        }
                        catch
                        {

                        }
                    
                        try
                        {
                            File.Delete(SourceDirectory + folder + "\\MS\\0" + (file_number_inInteger + interval) + ".ms");
                        }
                        catch
                        {

                        }
                        try
                        {
                            File.Delete(SourceDirectory + folder + "\\MS\\0" + (file_number_inInteger + interval) + ".mse");
                        }
                        catch
                        {

                        }

                        // These fixed names in SourceDirectory, 1.ms and 01.mat through 10.mat,
                        // are deleted for every matching file. Later attempts find nothing and
                        // pass.
                        try {
                            File.Delete(SourceDirectory + "\\1.ms");
                        } catch { }
                        try {
                            File.Delete(SourceDirectory + "\\01.mat");
                        } catch { }
                        try {
                             File.Delete(SourceDirectory + "\\02.mat");
                        } catch { }
                        try {
                        File.Delete(SourceDirectory + "\\03.mat"); 
                        } catch { }
                        try {
                        File.Delete(SourceDirectory + "\\04.mat"); 
                        } catch { }
                        try{
                        File.Delete(SourceDirectory + "\\05.mat");
                        } catch { }
                        try{
                        File.Delete(SourceDirectory + "\\06.mat");
                        } catch { }
                        try {
                        File.Delete(SourceDirectory + "\\07.mat");
                        } catch { }
                        try {
                        File.Delete(SourceDirectory + "\\08.mat");
                        } catch { }
                        try{
                        File.Delete(SourceDirectory + "\\09.mat");
                        } catch { }
                        try{
                            File.Delete(SourceDirectory + "\\10.mat");
                        } catch { }



                    }
                }
                // Thumbs.db files are removed so they do not keep otherwise emptied folders alive
                // for the checks that follow.
                try
                {
                    File.Delete(SourceDirectory + folder + "\\Thumbs.db");
                }
                catch
                {

                }
                try
                {
                    File.Delete(SourceDirectory + "\\Pic\\" + "\\Thumbs.db");
                }
                catch
                {

                }
                try
                {
                    File.Delete(SourceDirectory + folder + "\\MS\\" + "\\Thumbs.db");
                }
                catch
                {

                }
                // The folder is scanned again after the deletions. Only when no file of the row's
                // pattern is left are the data folder, Pic and MS removed with everything in them.
                // A file of the pattern outside this row's range, kept for another row, therefore
                // keeps the folder.
                file_ = dir_sorce.GetFiles(extens);

                if (file_.Length == 0)
                {
                    try
                    {
                        // The recursive delete also takes leftovers that do not match the pattern,
                        // such as MS scripts whose model files are gone.
                        Directory.Delete(SourceDirectory + folder, true);

                    }
                    catch
                    {

                    }
                    try
                    {
                        // SourceDirectory\\Pic holds the previews for this data folder and is
                        // removed whole once no matching data file remains.
                        Directory.Delete(SourceDirectory + "\\Pic\\", true);

                    }
                    catch
                    {

                    }
                    try
                    {
                        Directory.Delete(SourceDirectory + folder + "\\MS\\", true);

                    }
                    catch
                    {

                    }
                }




                try
                {
                    File.Delete(SourceDirectory + "\\Thumbs.db");
                }
                catch
                {

                }
                // Prunes upward: SourceDirectory is deleted if it has no subfolders, then its
                // parent likewise. Directory.Delete without recursion throws when files remain,
                // and the catch then ends the pruning.
                try
                {
                    DirectoryInfo dir_source__ = new DirectoryInfo(SourceDirectory);
                    if (dir_source__.GetDirectories().Length == 0)
                    {
                        Directory.Delete(SourceDirectory);
                    }
                    // The parent is tested even when SourceDirectory remained. In that case it
                    // still has a subfolder and is kept.
                    DirectoryInfo dir_source2__ = new DirectoryInfo(dir_source__.Parent.FullName);
                    if (dir_source2__.GetDirectories().Length == 0)
                    {
                        Directory.Delete(dir_source__.Parent.FullName);
                    }
                }
                catch
                {

                }

            }
        }

        public void CopyFiles_2(string SourceDirectory, string TargetDirectory, int number1, int from, int to, string extens, int interval, string folder)
        {

            // Moves the cad and hdr table entries, which keep their names instead of being
            // renumbered. It is called with folder empty, so the data folder is SourceDirectory
            // itself. Each file needs a small preview in Pic and a large one in Pic\\Pic with the
            // same base name. The file goes to File, the Pic preview to SmallPic and the Pic\\Pic
            // preview to Pic. Unlike CopyFiles, the moves are not wrapped in a try, so a failed
            // move ends background_copy with an error.
            DirectoryInfo dir_sorce = new DirectoryInfo(SourceDirectory + folder);
            Directory.CreateDirectory(TargetDirectory);
            DirectoryInfo dir_traget = new DirectoryInfo(TargetDirectory + "\\File");
            if (!dir_traget.Exists)
            {
                dir_traget.Create();
            }
            if (Directory.Exists(SourceDirectory + folder))
            {
                Directory.CreateDirectory(TargetDirectory + "\\Pic\\");
                Directory.CreateDirectory(TargetDirectory + "\\SmallPic\\");
                Directory.CreateDirectory(TargetDirectory + "\\MS\\");









                FileInfo[] file_ = dir_sorce.GetFiles(extens);
                for (int i = 0; i < file_.Length; i++)
                {

                    // The name is upper-cased and stripped of .DWG or .HDR, so plan1.dwg gives
                    // PLAN1. That base names both previews and the target, so targets get
                    // upper-case base names while keeping the original extension. Windows path
                    // lookups ignore case, so lower-case previews are still found.
                    string f_n = file_[i].Name.ToUpper().Replace(".DWG", "");
                    f_n=f_n.Replace(".HDR","");

                    // An existing target of the same name skips the file, so a rerun leaves
                    // earlier results alone.
                    if (File.Exists(SourceDirectory + folder + "\\Pic\\" + f_n + ".jpg") && File.Exists(SourceDirectory + folder + "\\Pic\\Pic\\" + f_n + ".jpg") && !File.Exists(dir_traget.FullName + "\\" + f_n + file_[i].Extension))
                    {

                        // The three moves run in this order with no catch. If the second or third
                        // throws, the file already moved stays in File and the exception leaves
                        // the method.
                        try {
                            File.SetAttributes(file_[i].FullName, FileAttributes.Normal);
                        } catch { }
                        File.Move(file_[i].FullName, dir_traget.FullName + "\\" + f_n + file_[i].Extension);
                        try {
                            File.SetAttributes(SourceDirectory + folder + "\\Pic\\" + f_n + ".jpg", FileAttributes.Normal);
                        } catch { }
                        File.Move(SourceDirectory + folder + "\\Pic\\" + f_n + ".jpg", TargetDirectory + "\\SmallPic\\" + f_n + ".jpg");
                        try {
                            File.SetAttributes(SourceDirectory + folder + "\\Pic\\Pic\\" + f_n + ".jpg", FileAttributes.Normal);
                        } catch { }
                        File.Move(SourceDirectory + folder + "\\Pic\\Pic\\" + f_n + ".jpg", TargetDirectory + "\\Pic\\" + f_n + ".jpg");



                    }
                    


                }
                try
                {
                    File.Delete(SourceDirectory + folder + "\\Thumbs.db");
                }
                catch
                {

                }
                try
                {
                    File.Delete(SourceDirectory + folder + "\\Pic\\" + "\\Thumbs.db");
                }
                catch
                {

                }
                try
                {
                    File.Delete(SourceDirectory + folder + "\\Pic\\Pic\\" + "\\Thumbs.db");
                }
                catch
                {

                }

                // Once no file of the pattern is left, the data folder is deleted with its Pic and
                // Pic\\Pic folders and whatever remains in them.
                file_ = dir_sorce.GetFiles(extens);

                if (file_.Length == 0)
                {
                    try
                    {
                        Directory.Delete(SourceDirectory + folder, true);

                    }
                    catch
                    {

                    }
                }









                try
                {
                    File.Delete(SourceDirectory + "\\Thumbs.db");
                }
                catch
                {

                }
                // Walks three levels up from SourceDirectory, deleting each folder that has no
                // subfolders. A folder still holding files makes Directory.Delete throw, and the
                // catch ends the walk there.
                try
                {
                    DirectoryInfo dir_source__ = new DirectoryInfo(SourceDirectory);
                    if (dir_source__.GetDirectories().Length == 0)
                    {
                        Directory.Delete(SourceDirectory);
                    }
                    DirectoryInfo dir_source2__ = new DirectoryInfo(dir_source__.Parent.FullName);
                    if (dir_source2__.GetDirectories().Length == 0)
                    {
                        Directory.Delete(dir_source__.Parent.FullName);
                    }
                    DirectoryInfo dir_source3__ = new DirectoryInfo(dir_source2__.Parent.FullName);
                    if (dir_source3__.GetDirectories().Length == 0)
                    {
                        Directory.Delete(dir_source2__.Parent.FullName);
                    }
                }
                catch
                {

                }
            }
        }
        /// <summary>
        /// Loads an image and scales it so its longer side equals width, keeping the aspect with
        /// integer arithmetic. At width 500, 1000x600 gives 500x300, 600x1000 gives 300x500, and a
        /// square gives 500x500. Smaller images are enlarged the same way.
        /// </summary>
        System.Drawing.Bitmap resizer(string path, int width)
        {

            System.Drawing.Image Image_ = System.Drawing.Image.FromFile(path);
            int w = Image_.Width;
            int h = Image_.Height;
            // Only one branch can change the size. After the first branch, h is at most width, so
            // the second test fails.
            if (w >= h)
            {
                w = width;
                // Integer division truncates: 1000x333 at 500 gives h = 333*500/1000 = 166.
                h = h * width / Image_.Width;
            }
            if (h > w)
            {
                h = width;
                w = Image_.Width * width / Image_.Height;
            }
            System.Drawing.Bitmap img = new System.Drawing.Bitmap(w, h);
            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(img))
            {
                // The new bitmap is set to 72 dpi and drawn with nearest-neighbour sampling and no
                // smoothing, so source pixels are picked rather than blended.
                img.SetResolution(72f, 72f);
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.None;
                graphics.DrawImage(Image_, new System.Drawing.Rectangle(0, 0, w, h));
                // The source is disposed before returning, which releases the lock Image.FromFile
                // holds on the file. CopyFiles_3 relies on this to move the original right after
                // resizing it. The caller owns and must dispose the returned bitmap.
                Image_.Dispose();
                return img;
            }
        }

        /// <summary>
        /// Same scaling for an image already in memory. It disposes the bitmap it is given, so the
        /// caller must not use that bitmap afterwards.
        /// </summary>
        System.Drawing.Bitmap resizer(System.Drawing.Bitmap image_, int width)
        {


            int w = image_.Width;
            int h = image_.Height;
            // Same branch logic as the path overload: landscape and square images are fitted by
            // width, portrait ones by height.
            if (w >= h)
            {
                w = width;
                h = h * width / image_.Width;
            }
            if (h > w)
            {
                h = width;
                w = image_.Width * width / image_.Height;
            }
            System.Drawing.Bitmap img = new System.Drawing.Bitmap(w, h);
            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(img))
            {
                img.SetResolution(72f, 72f);
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.None;
                graphics.DrawImage(image_, new System.Drawing.Rectangle(0, 0, w, h));
                image_.Dispose();
                return img;
            }
        }
        /// <summary>
        /// Upper-cases txt and deletes every occurrence of each |-separated token, not only a
        /// trailing one. For example, remove("Sky01.png", ".jpg|.png") gives SKY01. Empty tokens
        /// are dropped by the split, so a stray || removes nothing.
        /// </summary>
        private string remove(string txt, string remove)
        {
            string ret1 = txt.ToUpper();
            string[] remove_ = remove.ToUpper().Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < remove_.Length; i++)
            {
                ret1 = ret1.Replace(remove_[i], "");
            }

            return ret1;
        }

        public void CopyFiles_3(string SourceDirectory, string TargetDirectory, int number1, int from, int to, string extens, int interval, string folder)
        {

            // Moves image entries of the Background, Texture and Pic tables, keeping their names.
            // An image is taken when a same-named file sits in the data folder's Pic subfolder and
            // none exists yet in File. It writes a 500-pixel JPEG made from the original to Pic,
            // moves the original to File, and moves the Pic file to SmallPic as NAME.jpg.
            // Everything for one file sits in one try, so a failure skips just that file.
            DirectoryInfo dir_sorce = new DirectoryInfo(SourceDirectory + folder);
            Directory.CreateDirectory(TargetDirectory);
            DirectoryInfo dir_traget = new DirectoryInfo(TargetDirectory + "\\File");
            if (!dir_traget.Exists)
            {
                dir_traget.Create();
            }
            if (Directory.Exists(SourceDirectory + folder))
            {
                Directory.CreateDirectory(TargetDirectory + "\\Pic\\");
                Directory.CreateDirectory(TargetDirectory + "\\SmallPic\\");
                Directory.CreateDirectory(TargetDirectory + "\\MS\\");









                FileInfo[] file_ = dir_sorce.GetFiles(extens);
                for (int i = 0; i < file_.Length; i++)
                {
                    // These tables use the pattern *.*, so files are filtered here by upper-cased
                    // extension. Files of other types stay behind and keep the folder from being
                    // deleted below.
                    if (file_[i].Extension.ToUpper() == ".JPG" || file_[i].Extension.ToUpper() == ".PNG" || file_[i].Extension.ToUpper() == ".TIF" || file_[i].Extension.ToUpper() == ".GIF" || file_[i].Extension.ToUpper() == ".BMP")
                    {

                        // The File test compares the full name with its original case and
                        // extension, which is what the move below writes, so a rerun skips images
                        // already done.
                        if (!File.Exists(dir_traget.FullName + "\\" + file_[i].Name) && File.Exists(SourceDirectory + folder + "\\Pic\\" + file_[i].Name))
                        {
                            try
                            {
                                // The preview is made from the full original, not from the Pic
                                // file. resizer releases the original before the move below.
                                Bitmap bit_ = resizer(file_[i].FullName, 500);
                                // ext is the upper-cased name minus any image extension, so sky
                                // 1.PNG gives SKY 1, and both previews are stored as SKY 1.jpg.
                                string ext = remove(file_[i].Name, ".jpg|.png|.tif|.gif|.bmp");
                                bit_.Save(TargetDirectory + "\\Pic\\" + ext + ".jpg", ImageFormat.Jpeg);

                                bit_.Dispose();

                                try
                                {
                                    File.SetAttributes(file_[i].FullName, FileAttributes.Normal);
                                }
                                catch { }

                                // The original keeps its name and case in File.
                                File.Move(file_[i].FullName, dir_traget.FullName + "\\" + file_[i].Name);
                                File.Move(SourceDirectory + folder + "\\Pic\\" + file_[i].Name, TargetDirectory + "\\SmallPic\\" + ext + ".jpg");

                                try
                                {
                                    File.SetAttributes(SourceDirectory + folder + "\\Pic\\" + file_[i].Name, FileAttributes.Normal);
                                }
                                catch { }
                                // These deletes clear the Pic file if it is still there and a
                                // same-named file in Pic\\Pic. Missing files raise nothing.
                                try
                                {
                                    File.Delete(SourceDirectory + folder + "\\Pic\\" + file_[i].Name);
                                }
                                catch
                                {

                                }
                                try
                                {
                                    File.SetAttributes(SourceDirectory + folder + "\\Pic\\Pic\\" + file_[i].Name, FileAttributes.Normal);
                                }
                                catch { }
                                try
                                {
                                    File.Delete(SourceDirectory + folder + "\\Pic\\Pic\\" + file_[i].Name);
                                }
                                catch
                                {

                                }

                            }
                            catch
                            {

                            }



                        }
                        
                    }
                    Console.WriteLine(i);


                }
                try
                {
                    File.Delete(SourceDirectory + folder + "\\Thumbs.db");
                }
                catch
                {

                }
                try
                {
                    File.Delete(SourceDirectory + folder + "\\Pic\\" + "\\Thumbs.db");
                }
                catch
                {

                }
                try
                {
                    File.Delete(SourceDirectory + folder + "\\Pic\\Pic\\" + "\\Thumbs.db");
                }
                catch
                {

                }
                // As in CopyFiles_2, the data folder goes only when no file of the pattern
                // remains, which with *.* means no file at all directly inside it.
                file_ = dir_sorce.GetFiles(extens);

                if (file_.Length == 0)
                {
                    try
                    {
                        Directory.Delete(SourceDirectory + folder, true);

                    }
                    catch
                    {

                    }
                }









                try
                {
                    File.Delete(SourceDirectory + "\\Thumbs.db");
                }
                catch
                {

                }
                // Walks three levels up, removing folders without subfolders. The first delete
                // that throws ends the walk.
                try
                {
                    DirectoryInfo dir_source__ = new DirectoryInfo(SourceDirectory);
                    if (dir_source__.GetDirectories().Length == 0)
                    {
                        Directory.Delete(SourceDirectory);
                    }
                    DirectoryInfo dir_source2__ = new DirectoryInfo(dir_source__.Parent.FullName);
                    if (dir_source2__.GetDirectories().Length == 0)
                    {
                        Directory.Delete(dir_source__.Parent.FullName);
                    }

                    DirectoryInfo dir_source3__ = new DirectoryInfo(dir_source2__.Parent.FullName);
                    if (dir_source3__.GetDirectories().Length == 0)
                    {
                        Directory.Delete(dir_source2__.Parent.FullName);
                    }
                }
                catch
                {

                }
            }
        }

        #endregion
        #region  Copy Textures

        /// <summary>
        /// Counts the files directly in the three source texture folders. This is the total that
        /// copy_textures reports through, and so the maximum of the last progress bar. It is read
        /// in Window_Loaded, before the download and the migration run.
        /// </summary>
        private int get_textures_count()
        {
            int count_ = 0;
            if (Directory.Exists(vnpluginroot + "\\VN Objects\\Textures\\"))
            {
                DirectoryInfo dir = new DirectoryInfo(vnpluginroot + "\\VN Objects\\Textures\\");
                count_ += dir.GetFiles("*.*").Length;
            }
            if (Directory.Exists(vnpluginroot + "\\VN Materials\\Textures\\"))
            {
                DirectoryInfo dir = new DirectoryInfo(vnpluginroot + "\\VN Materials\\Textures\\");
                count_ += dir.GetFiles("*.*").Length;

            }
            if (Directory.Exists(vnpluginroot + "\\VN Objects\\Renderer\\Textures\\"))
            {
                DirectoryInfo dir = new DirectoryInfo(vnpluginroot + "\\VN Objects\\Renderer\\Textures\\");
                count_ += dir.GetFiles("*.*").Length;

            }


            return count_;
        }

        /// <summary>
        /// Moves every file from the three source texture folders into one flat Textures folder. A
        /// name already present there is skipped and that file stays where it was, so the folder
        /// handled first wins a name clash. p counts files across all three folders and is reported
        /// after each file, moved or not, which matches get_textures_count.
        /// </summary>
        private void copy_textures(BackgroundWorker bcw)
        {
            Directory.CreateDirectory(vnpluginroot + "\\Textures\\");
            int p = 0;
            if (Directory.Exists(vnpluginroot + "\\VN Objects\\Textures\\"))
            {
                DirectoryInfo dir_ = new DirectoryInfo(vnpluginroot + "\\VN Objects\\Textures\\");
                FileInfo[] file_ = dir_.GetFiles("*.*");
                for (int i = 0; i < file_.Length; i++)
                {
                    if (!File.Exists(vnpluginroot + "\\Textures\\" + file_[i].Name))
                    {
                        try
                        {
                            try {
                                File.SetAttributes(file_[i].FullName, FileAttributes.Normal);
                            } catch { }
                            // Moved, not copied, so the source folders empty out. A file that
                            // cannot be moved stays put and the loop goes on.
                            File.Move(file_[i].FullName, vnpluginroot + "\\Textures\\" + file_[i].Name);
                        }
                        catch
                        {

                        }
                    }
                    // The reported value is a running count, not a percent; background_progress
                    // converts it using progress_t.Maximum.
                    bcw.ReportProgress(p);
                    p++;
                }
            }
            if (Directory.Exists(vnpluginroot + "\\VN Materials\\Textures\\"))
            {
                DirectoryInfo dir_ = new DirectoryInfo(vnpluginroot + "\\VN Materials\\Textures\\");
                FileInfo[] file_ = dir_.GetFiles("*.*");
                for (int i = 0; i < file_.Length; i++)
                {
                    if (!File.Exists(vnpluginroot + "\\Textures\\" + file_[i].Name))
                    {
                        try
                        {
                            try {
                                File.SetAttributes(file_[i].FullName, FileAttributes.Normal);
                            } catch { }
                            File.Move(file_[i].FullName, vnpluginroot + "\\Textures\\" + file_[i].Name);
                        }
                        catch
                        {

                        }
                    }
                    bcw.ReportProgress(p);
                    p++;
                }
            }
            if (Directory.Exists(vnpluginroot + "\\VN Objects\\Renderer\\Textures\\"))
            {
                DirectoryInfo dir_ = new DirectoryInfo(vnpluginroot + "\\VN Objects\\Renderer\\Textures\\");
                FileInfo[] file_ = dir_.GetFiles("*.*");
                for (int i = 0; i < file_.Length; i++)
                {
                    if (!File.Exists(vnpluginroot + "\\Textures\\" + file_[i].Name))
                    {
                        try
                        {
                            try {
                                File.SetAttributes(file_[i].FullName, FileAttributes.Normal);
                            } catch { }
                            File.Move(file_[i].FullName, vnpluginroot + "\\Textures\\" + file_[i].Name);
                        }
                        catch
                        {

                        }
                    }
                    bcw.ReportProgress(p);
                    p++;
                }
            }


        }
        #endregion












      
        /// <summary>
        /// Collects install folders of the host application from the registry into max_roots, then
        /// deletes several plugin files and the startup script in each found folder. It sets
        /// success, which Window_Loaded reads after the call to decide whether to go on. A failed
        /// deletion offers a retry, done by calling this method again; on Cancel, success becomes
        /// false.
        /// </summary>
        public void install_mse()
        {
            success = true;
            // Version keys 11.0 to 39.0 are tried under four key paths each. Registry.GetValue
            // returns null for a missing key and the given default "" for a missing value.
            // Convert.ToString turns null into "", so both cases are skipped by the != "" test.
            for (int i = 11; i < 40; i++)
            {
                // Each version is tried with and without the MAX-1:409 subkey, under both key
                // names.
                string reg1 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Autodesk\\3dsMax\\" + i + ".0\\MAX-1:409";
                string reg2 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Autodesk\\3dsMaxDesign\\" + i + ".0\\MAX-1:409";
                string reg3 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Autodesk\\3dsMax\\" + i + ".0";
                string reg4 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Autodesk\\3dsMaxDesign\\" + i + ".0";

                // Each value is read once for the test and again to add it.
                if (Convert.ToString(Microsoft.Win32.Registry.GetValue(reg1, "Installdir", "")) != "")
                {
                    max_roots.Add(Convert.ToString(Microsoft.Win32.Registry.GetValue(reg1, "Installdir", "")));
                }
                if (Convert.ToString(Microsoft.Win32.Registry.GetValue(reg2, "Installdir", "")) != "")
                {
                    max_roots.Add(Convert.ToString(Microsoft.Win32.Registry.GetValue(reg2, "Installdir", "")));
                }
                if (Convert.ToString(Microsoft.Win32.Registry.GetValue(reg3, "Installdir", "")) != "")
                {
                    max_roots.Add(Convert.ToString(Microsoft.Win32.Registry.GetValue(reg3, "Installdir", "")));

                }
                if (Convert.ToString(Microsoft.Win32.Registry.GetValue(reg4, "Installdir", "")) != "")
                {
                    max_roots.Add(Convert.ToString(Microsoft.Win32.Registry.GetValue(reg4, "Installdir", "")));
                }

            }
            // delete_file throws on a file it cannot change, for example one held open or in a
            // folder without write rights. The first such failure skips the rest of the list and
            // goes to the catch.
            try
            {
                // The files removed are executables, scripts and libraries in the plugin root,
                // VNscript and Programs folders. Completed later supplies some of them from the
                // archive, such as Main_Dialog.dll.
                delete_file(vnpluginroot + "\\Dr.VN.exe");
                delete_file(vnpluginroot + "\\install.mse");
                delete_file(vnpluginroot + "\\Un install VN 1391.exe");
                delete_file(vnpluginroot + "\\Uninstall.exe");
                delete_file(vnpluginroot + "\\VN Materials\\VNscript\\VN_Dialog_Setting.dll");
                delete_file(vnpluginroot + "\\VN Materials\\VNscript\\VN03.mse");
                delete_file(vnpluginroot + "\\Programs\\Main_Dialog.dll");
                delete_file(vnpluginroot + "\\Programs\\VN0.mse");
                for (int i = 0; i < max_roots.Count; i++)
                {
                    // The startup script is removed from every collected install folder.
                    delete_file(max_roots[i] + "\\scripts\\Startup\\install.mse");

                }
            }
            catch
            {
                
                // On OK the whole method runs again, registry scan included. On Cancel, success
                // becomes false and Window_Loaded closes the window. The retry repeats for as long
                // as the user keeps pressing OK.
                if (System.Windows.MessageBox.Show("1 - Please close 3DS Max and then press   OK   button\n2 - Please run this program as administrator", "Error", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                {
                    install_mse();
                }
                else
                {
                    success = false;
                    
                }
                
            }
        }

        /// <summary>
        /// Stage of background_copy. It is written on the worker thread and read on the UI thread
        /// by background_progress, to pick which table, label and bar a report index belongs to.
        /// Stages run in the order 1, 2, 3, 4, 6, 5, 7, 8.
        /// </summary>
        int state_progress=1;
        /// <summary>
        /// Fires once, two seconds after Completed finishes its copies, to start BW; the tick
        /// handler stops it first.
        /// </summary>
        System.Windows.Threading.DispatcherTimer dispatcherTimer = new System.Windows.Threading.DispatcherTimer();
        /// <summary>
        /// Install folders found by install_mse. Completed copies the new startup script into each
        /// one, and Window_Loaded checks their paths.
        /// </summary>
        List<string> max_roots = new List<string>();
        /// <summary>
        /// Result of install_mse; false means the user cancelled after a failed deletion.
        /// </summary>
        bool success = true;
        /// <summary>
        /// Sets up the whole update chain: worker and download events, bar maxima, the timer, the
        /// registry scan and deletions, a check of the found install folders, and finally the
        /// download. Each later step is started by an event of the step before. The download's
        /// completion runs Completed, which starts the timer; the tick starts BW, and BW's
        /// completion closes the window.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

            background.DownloadFileCompleted += new AsyncCompletedEventHandler(Completed);
            background.DownloadProgressChanged += new DownloadProgressChangedEventHandler(ProgressChanged);
             BW = new BackgroundWorker();
            BW.DoWork += new DoWorkEventHandler(background_copy);
            BW.RunWorkerCompleted += new RunWorkerCompletedEventHandler(background_complete);
            BW.ProgressChanged += new ProgressChangedEventHandler(background_progress);
            // Reporting must be enabled before background_copy calls ReportProgress, which throws
            // otherwise.
            BW.WorkerReportsProgress = true;
            BW.WorkerSupportsCancellation = true;

            // Each bar's maximum is its table's row count, because background_copy reports row
            // indexes. The last bar's maximum is the texture file count instead.
            progress.Maximum = obj.Length;
            progress_Mat.Maximum = Mat.Length;
            progress_Cad.Maximum = cad.Length;
            progress_HDRI.Maximum = hdr.Length;
            progress_Textures.Maximum = Texture.Length;
            progress_Background.Maximum = Background_.Length;
            progress_Pictures.Maximum = Pic.Length;
            progress_t.Maximum = get_textures_count();

            dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
            // A two-second interval. The timer is only started at the end of Completed.
            dispatcherTimer.Interval = new TimeSpan(0, 0, 2);
            
            install_mse();
            if (success)
            {
               
                // Counts install folders whose path contains 2011, 2012 or 2013. The update is
                // refused only when at least one folder was found and every one of them matches.
                // With folders for 2012 and 2016, c_2013 is 1 of 2 and the update goes on; with no
                // folders found it also goes on.
                int c_2013 = 0;
                for (int kk = 0; kk < max_roots.Count; kk++)
                {
                    if (max_roots[kk].Contains("2011") || max_roots[kk].Contains("2012") || max_roots[kk].Contains("2013"))
                    {
                        c_2013++;
                    }
                }
                if (max_roots.Count > 0 && c_2013 >= max_roots.Count) {
                    System.Windows.MessageBox.Show("We can not update 3ds Max 2011, 2012 and 2013\n\nبرنامه قابل نصب بر روی نسخه های تریدی مکس 2014 به بالا می باشد");
                    // Returning here skips the download and migration; only the deletions
                    // install_mse already made have taken place.
                    this.Close();
                    return;
                }


                    // The download folder is made first because the download writes straight into
                    // it. A failure here is ignored and later shows up as a missing archive in
                    // Completed.
                    try
                {
                Directory.CreateDirectory(vnpluginroot + "/Download/");
                }catch{
                }
                // Runs asynchronously. Completed runs when it ends, whether it succeeded or not,
                // and judges only by whether the archive file exists.
                background.DownloadFileAsync(new Uri("https://dl.vendor.example//Product/Update/Zip/Big_Update_4.zip"), vnpluginroot + "/Download/big_update.Zip");
            }
            else {
                // The deletion was cancelled, so the window closes and nothing is downloaded.
                this.Close();
            }

        }



        /// <summary>
        /// Stopping first makes the timer fire only once; a second RunWorkerAsync while the worker
        /// is busy would throw.
        /// </summary>
        void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            dispatcherTimer.Stop();
            // Returns at once; background_copy then runs on a pool thread.
            BW.RunWorkerAsync();
        }

 
        /// <summary>
        /// Runs on the worker thread and migrates each table in turn, setting state_progress before
        /// each stage so its reports land on the right bar. Most failures are swallowed inside the
        /// helpers. An exception that escapes, such as a failed move in CopyFiles_2 or a row field
        /// that int.Parse rejects, ends the whole run and reaches background_complete as e.Error.
        /// </summary>
        void background_copy(object sender, DoWorkEventArgs e)
        {
            bool del = true;
            state_progress = 1;
            for (int i = 0; i < this.obj.Length; i++)
            {
                // Each row is reported before and after its work, so the label shows the source
                // folder being processed.
                BW.ReportProgress(i);
                string[] fields = obj[i].Split(new[] { '|' });
                del = true;
                // A row with an eighth field is copied, then removed from the source by the
                // delete_1 pass below; other rows are moved.
                if (fields.Length == 8)
                {
                    del = false;
                }
                // Objects go from VN Objects\\Objects\\source\\Max to
                // Files\\Objects\\target\\File, with previews taken from the source's Pic folder.
                CopyFiles(vnpluginroot + "\\VN Objects\\Objects\\" + fields[0], vnpluginroot + "\\Files\\Objects\\" + fields[1], int.Parse(fields[2]), int.Parse(fields[3]), int.Parse(fields[4]), fields[5], int.Parse(fields[6]), "\\Max",del);
                BW.ReportProgress(i);
                
            }

            // delete_obj rows are never copied: delete_1 with delete true removes their files,
            // previews and scripts from the source folders outright. These rows report no
            // progress.
            for (int i = 0; i < this.delete_obj.Length; i++)
            {
                string[] fields = delete_obj[i].Split(new[] { '|' });
                delete_1(vnpluginroot + "\\VN Objects\\Objects\\" + fields[0], vnpluginroot + "\\Files\\Objects\\" + fields[1], int.Parse(fields[2]), int.Parse(fields[3]), int.Parse(fields[4]), fields[5], int.Parse(fields[6]), "\\Max",true);
            }
          
            // Second pass over obj with delete false. Only sources whose renamed file now exists
            // in the target are deleted; this clears what the copied rows left behind and any
            // leftovers of earlier runs, then prunes emptied folders.
            for (int i = 0; i < this.obj.Length; i++)
            {
                BW.ReportProgress(i);
                string[] fields = obj[i].Split(new[] { '|' });
                    delete_1(vnpluginroot + "\\VN Objects\\Objects\\" + fields[0], vnpluginroot + "\\Files\\Objects\\" + fields[1], int.Parse(fields[2]), int.Parse(fields[3]), int.Parse(fields[4]), fields[5], int.Parse(fields[6]), "\\Max", false);
                BW.ReportProgress( i);

            }

            
            
            // Materials follow the same copy-then-clean pattern, from the material folder into
            // Files\\Materials, with no delete-only table.
            state_progress = 2;
            for (int i = 0; i < this.Mat.Length; i++)
            {
                BW.ReportProgress(i);
                string[] fields = Mat[i].Split(new[] { '|' });
                del = true;
                if (fields.Length == 8)
                {
                    del = false;
                }
                // Materials use the \\Mat data folder and the *.Mat pattern.
                CopyFiles(vnpluginroot + "\\VN Materials\\material\\" + fields[0], vnpluginroot + "\\Files\\Materials\\" + fields[1], int.Parse(fields[2]), int.Parse(fields[3]), int.Parse(fields[4]), fields[5], int.Parse(fields[6]), "\\Mat",del );
                BW.ReportProgress(i);
            }
             
            for (int i = 0; i < this.Mat.Length; i++)
            {
                BW.ReportProgress(i);
                string[] fields = Mat[i].Split(new[] { '|' });
                delete_1(vnpluginroot + "\\VN Materials\\material\\" + fields[0], vnpluginroot + "\\Files\\Materials\\" + fields[1], int.Parse(fields[2]), int.Parse(fields[3]), int.Parse(fields[4]), fields[5], int.Parse(fields[6]), "\\Mat", false);
                BW.ReportProgress(i);
            }


            // cad rows go through CopyFiles_2 with an empty folder, so SourceDirectory is the data
            // folder itself. The numeric fields are still parsed for each row.
            state_progress = 3;
            for (int i = 0; i < this.cad.Length; i++)
            {
                BW.ReportProgress(i);
                string[] fields = cad[i].Split(new[] { '|' });
                CopyFiles_2(vnpluginroot + "\\VN PostPro\\vn\\AutoCad\\" + fields[0], vnpluginroot + "\\Files\\Autocad\\" + fields[1], int.Parse(fields[2]), int.Parse(fields[3]), int.Parse(fields[4]), fields[5], int.Parse(fields[6]), "");
                BW.ReportProgress(i);
            }

            state_progress = 4;
            for (int i = 0; i < this.hdr.Length; i++)
            {
                BW.ReportProgress(i);
                string[] fields = hdr[i].Split(new[] { '|' });
                // HDRI rows get the same handling as cad rows, with *.hdr files.
                CopyFiles_2(vnpluginroot + "\\VN PostPro\\vn\\HDRI\\" + fields[0], vnpluginroot + "\\Files\\HDRI\\" + fields[1], int.Parse(fields[2]), int.Parse(fields[3]), int.Parse(fields[4]), fields[5], int.Parse(fields[6]), "");
                BW.ReportProgress(i);
            }
            // Background is handled before Texture although its stage number is higher.
            // background_progress follows this run order, treating 6 as the background stage and 5
            // as the texture stage.
            state_progress = 6;
            for (int i = 0; i < this.Background_.Length; i++)
            {
                BW.ReportProgress(i);
                string[] fields = Background_[i].Split(new[] { '|' });
                CopyFiles_3(vnpluginroot + "\\VN PostPro\\vn\\Background\\" + fields[0], vnpluginroot + "\\Files\\Background\\" + fields[1], int.Parse(fields[2]), int.Parse(fields[3]), int.Parse(fields[4]), fields[5], int.Parse(fields[6]), "");
                BW.ReportProgress(i);
            }

            state_progress = 5;
            for (int i = 0; i < this.Texture.Length; i++)
            {
                BW.ReportProgress(i);
                string[] fields = Texture[i].Split(new[] { '|' });
                // Several rows share a target such as Stone. Because names are kept, an image
                // whose name is already in that File folder stays in its source.
                CopyFiles_3(vnpluginroot + "\\VN PostPro\\vn\\Textures\\" + fields[0], vnpluginroot + "\\Files\\Textures\\" + fields[1], int.Parse(fields[2]), int.Parse(fields[3]), int.Parse(fields[4]), fields[5], int.Parse(fields[6]), "");
                BW.ReportProgress(i);
            }

            state_progress = 7;
            for (int i = 0; i < this.Pic.Length; i++)
            {
                BW.ReportProgress(i);
                string[] fields = Pic[i].Split(new[] { '|' });
                CopyFiles_3(vnpluginroot + "\\VN PostPro\\vn\\Pictures\\" + fields[0], vnpluginroot + "\\Files\\Pictures\\" + fields[1], int.Parse(fields[2]), int.Parse(fields[3]), int.Parse(fields[4]), fields[5], int.Parse(fields[6]), "");
                BW.ReportProgress(i);
            }

            // Last stage: the flat texture move reports a running file count rather than a row
            // index.
            state_progress = 8;
            // copy_textures reports through BW directly; its counts drive progress_t.
            copy_textures(BW);

         

        }
        /// <summary>
        /// Deletes a file if it exists, after clearing its attributes so a read-only file can go.
        /// It does not catch; install_mse relies on the exception to offer its retry.
        /// </summary>
        void delete_file(string path)
        {
            if (File.Exists(path))
            {
                File.SetAttributes(path, FileAttributes.Normal);
                File.Delete(path);

            }
        }
        /// <summary>
        /// Runs on the UI thread for each ReportProgress. The branch is chosen by state_progress
        /// when the report is handled, not when it was sent. A report from a finished stage can
        /// therefore arrive after the next stage has started, and its index may then exceed the new
        /// table; the try blocks absorb that. Each branch also fills the bars of all earlier
        /// stages, so a stage that reported nothing still shows as done once a later one reports.
        /// </summary>
        void background_progress(object sender, ProgressChangedEventArgs e)
        {
            if (state_progress == 1)
            {
                // The first stage needs no try: state_progress is 1 only while obj rows are being
                // reported, so every index handled here belongs to obj.
                label_1.Content = obj[e.ProgressPercentage].Split(new[] { '|' })[0];
                progress.Value = e.ProgressPercentage;

            }
            else if (state_progress ==2)
            {
                // Runs on every report of the material stage; creating a folder that already
                // exists does nothing.
                System.IO.Directory.CreateDirectory(vnpluginroot + "\\Files\\Max_Files\\User");
                label_1.Content = "Objects Updated";
                progress.Value = progress.Maximum;
                try
                {
                    // The label shows the source folder of the material row in progress.
                    label_2.Content = Mat[e.ProgressPercentage].Split(new[] { '|' })[0];
                    progress_Mat.Value = e.ProgressPercentage;
                }
                catch
                {
                }

            }
            else if (state_progress== 3)
            {
                label_2.Content = "Materials Updated";
                progress.Value = progress.Maximum;
                progress_Mat.Value = progress_Mat.Maximum;
                try
                {
                    label_3.Content = cad[e.ProgressPercentage].Split(new[] { '|' })[0];
                    progress_Cad.Value = e.ProgressPercentage;
                }
                catch
                {
                }



            }
            else if (state_progress == 4)
            {
                label_3.Content = "Autocad Files Updated";
                progress.Value = progress.Maximum;
                progress_Mat.Value = progress_Mat.Maximum;
                progress_Cad.Value = progress_Cad.Maximum;
                try
                {
                    label_4.Content = hdr[e.ProgressPercentage].Split(new[] { '|' })[0];
                    progress_HDRI.Value = e.ProgressPercentage;
                }
                catch
                {
                }
            }
            else if (state_progress == 6)
            {
                label_4.Content = "HDRI Files Updated";
                progress.Value = progress.Maximum;
                progress_Mat.Value = progress_Mat.Maximum;
                progress_Cad.Value = progress_Cad.Maximum;
                progress_HDRI.Value = progress_HDRI.Maximum;
                try
                {
                    label_6.Content = Background_[e.ProgressPercentage].Split(new[] { '|' })[0];
                    progress_Background.Value = e.ProgressPercentage;
                }
                catch
                {
                }

            }
            else if (state_progress == 5)
            {
                label_6.Content = "Background Updated";
                progress.Value = progress.Maximum;
                progress_Mat.Value = progress_Mat.Maximum;
                progress_Cad.Value = progress_Cad.Maximum;
                progress_HDRI.Value = progress_HDRI.Maximum;
                progress_Background.Value = progress_Background.Maximum;
                try
                {
                    label_5.Content = Texture[e.ProgressPercentage].Split(new[] { '|' })[0];
                    progress_Textures.Value = e.ProgressPercentage;
                }
                catch
                {
                }
            }
            else if (state_progress == 7)
            {
                label_5.Content = "Textures Updated";
                progress.Value = progress.Maximum;
                progress_Mat.Value = progress_Mat.Maximum;
                progress_Cad.Value = progress_Cad.Maximum;
                progress_HDRI.Value = progress_HDRI.Maximum;
                progress_Background.Value = progress_Background.Maximum;
                progress_Textures.Value = progress_Textures.Maximum;
                try
                {
                    label_7.Content = Pic[e.ProgressPercentage].Split(new[] { '|' })[0];
                    progress_Pictures.Value = e.ProgressPercentage;
                }
                catch
                {
                }
            }

            else if (state_progress == 8)
            {
                label_7.Content = "Pictures Updated";
                progress.Value = progress.Maximum;
                progress_Mat.Value = progress_Mat.Maximum;
                progress_Cad.Value = progress_Cad.Maximum;
                progress_HDRI.Value = progress_HDRI.Maximum;
                progress_Background.Value = progress_Background.Maximum;
                progress_Textures.Value = progress_Textures.Maximum;
                progress_Pictures.Value = progress_Pictures.Maximum;
                try
                {
                    // The percent of texture files handled, for example 50 of 200 gives 25.00 %.
                    // Maximum is a double, so this is not integer division. When the count is 0
                    // this stage sends no reports.
                    label_8.Content = (e.ProgressPercentage * 100 / this.progress_t.Maximum).ToString("0.00") + "  %";
                    progress_t.Value = e.ProgressPercentage;
                }
                catch
                {
                }
            }



        }

        /// <summary>
        /// Runs on the UI thread once background_copy ends. On success it clears the update_me
        /// setting, saves it, and writes an empty Updated_3.txt under Programs; a failure to write
        /// that file is ignored.
        /// </summary>
        void background_complete(object sender, RunWorkerCompletedEventArgs e)
        {
            // A move that failed stops the migration part way; it is not marked as done, so it
            // runs again next time.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                this.Close();
                return;
            }
            // Save persists the cleared flag in the user settings; without it the change would
            // last only for this process.
            CALRALOR.Properties.Settings.Default.update_me = false;
            CALRALOR.Properties.Settings.Default.Save();
            try
            {
                // File.Create returns an open stream; Dispose closes it at once so the empty file
                // is not left locked.
                File.Create(vnpluginroot + "\\Programs\\Updated_3.txt").Dispose();
            }
            catch
            {
            }
            this.Close();
        }

        /// <summary>
        /// Handles the end of the download; WebClient raises it on the UI thread that started the
        /// download. It extracts the archive, copies the new startup script into every install
        /// folder, puts program, UI and extended library files into place, then starts the timer
        /// that launches the migration. crnt_step names the step in progress so the error message
        /// can report where it stopped. The archive is deleted whatever the outcome.
        /// </summary>
        private void Completed(object sender, AsyncCompletedEventArgs e)
        {

            if (File.Exists(vnpluginroot + "/Download/big_update.Zip"))
            {
                string crnt_step="";
                try
                {
                    crnt_step="Extract Directory";
                    // What an earlier run extracted is removed first, as extraction overwrites nothing.
                    try { Directory.Delete(vnpluginroot + "/Download/big_update", true); } catch { }
                    ZipFile.ExtractToDirectory(vnpluginroot + "/Download/big_update.Zip", vnpluginroot + "/Download/big_update");
                    // mohem is true for this copy, so a failed copy into an install folder throws
                    // into the outer catch. That catch shows the error and closes the window
                    // without starting the migration.
                    crnt_step="Copy to max\n"+max_roots.Count;
                    for (int k = 0; k < max_roots.Count; k++)
                    {
                        
   
                        // Each install folder gets the new startup script as install_2.mse; copyer
                        // creates scripts\\Startup if it is missing, since mohem is true.
                        copyer(vnpluginroot + "/Download/big_update/Install_2.mse", max_roots[k] + "\\scripts\\Startup\\install_2.mse", true);

                    }
                    crnt_step="Create directory  Programs and UI";
                    // Programs and UI must exist before the copies below, because copyer with
                    // mohem false creates no folders and silently skips a copy whose target folder
                    // is missing.
                    Directory.CreateDirectory(vnpluginroot + "/Programs");
                    Directory.CreateDirectory(vnpluginroot + "/UI");

                    crnt_step = "Copy Main_Dialog.dll and VN03.ms and web_Extended.png and web_Lights.png and Install_2.mse and ...";
                    copyer(vnpluginroot + "/Download/big_update/Main_Dialog.dll", vnpluginroot + "/Programs/Main_Dialog.dll", false);
                    copyer(vnpluginroot + "/Download/big_update/VN03.ms", vnpluginroot + "/Programs/VN03.ms", false);
                    copyer(vnpluginroot + "/Download/big_update/web_Extended.png", vnpluginroot + "/UI/web_Extended.png", false);
                    copyer(vnpluginroot + "/Download/big_update/web_Lights.png", vnpluginroot + "/UI/web_Lights.png", false);
                    // VNUpdate.dll is first copied from the VNscript folder, then overwritten by
                    // the archive's copy. copyer deletes a target only when the source exists, so
                    // if the archive lacks the file, the first copy stays.
                    copyer(vnpluginroot + "/VN Materials/VNscript/VNUpdate.dll", vnpluginroot + "/Programs/VNUpdate.dll", false);
                    copyer(vnpluginroot + "/Download/big_update/VNUpdate.dll", vnpluginroot + "/Programs/VNUpdate.dll", false);
                    // A second copy of the startup script is kept in the plugin root.
                    copyer(vnpluginroot + "/Download/big_update/Install_2.mse", vnpluginroot + "/Install_2.mse", false);
                    
                    try
                    {
                        // The install guides are optional; copyer with mohem false skips a missing
                        // file.
                        copyer(vnpluginroot + "/Download/big_update/installguide_E.jpg", vnpluginroot + "/UI/installguide_E.jpg", false);
                        copyer(vnpluginroot + "/Download/big_update/installguide_P.JPG", vnpluginroot + "/UI/installguide_P.JPG", false);
                    }
                    catch
                    {

                    }


                    // The extended scripts and particles get their File, Pic, SmallPic and Help
                    // folders first. Each item pairs a file with a large preview and an
                    // underscore-prefixed small preview, which loses the underscore in SmallPic.
                    try {
                        crnt_step = "Createdirectory";
                        Directory.CreateDirectory(vnpluginroot + "/Files/Extended/Particles/File");
                        Directory.CreateDirectory(vnpluginroot + "/Files/Extended/Particles/Pic");
                        Directory.CreateDirectory(vnpluginroot + "/Files/Extended/Particles/SmallPic");
                        Directory.CreateDirectory(vnpluginroot + "/Files/Extended/Particles/Help");

                        Directory.CreateDirectory(vnpluginroot + "/Files/Extended/Scripts/File");
                        Directory.CreateDirectory(vnpluginroot + "/Files/Extended/Scripts/Pic");
                        Directory.CreateDirectory(vnpluginroot + "/Files/Extended/Scripts/SmallPic");
                        Directory.CreateDirectory(vnpluginroot + "/Files/Extended/Scripts/Help");
                        // TALDABEX.exe comes from the VNscript folder, not from the archive. As
                        // with every copy here that has mohem false, a missing source is skipped.
                        copyer(vnpluginroot + "/VN Materials/VNscript/TALDABEX.exe", vnpluginroot + "/Programs/TALDABEX.exe", false);
                        copyer(vnpluginroot + "/Download/big_update/TALDABEX.ms", vnpluginroot + "/Files/Extended/Scripts/File/TALDABEX.ms", false);
                        copyer(vnpluginroot + "/Download/big_update/TALDABEX.jpg", vnpluginroot + "/Files/Extended/Scripts/Pic/TALDABEX.jpg", false);
                        copyer(vnpluginroot + "/Download/big_update/_TALDABEX.jpg", vnpluginroot + "/Files/Extended/Scripts/SmallPic/TALDABEX.jpg", false);
                        copyer(vnpluginroot + "/Download/big_update/Fibonacci.mse", vnpluginroot + "/Files/Extended/Scripts/File/Fibonacci.mse", false);
                        copyer(vnpluginroot + "/Download/big_update/FIBONACCI.jpg", vnpluginroot + "/Files/Extended/Scripts/Pic/FIBONACCI.jpg", false);
                        copyer(vnpluginroot + "/Download/big_update/_FIBONACCI.jpg", vnpluginroot + "/Files/Extended/Scripts/SmallPic/FIBONACCI.jpg", false);
                        copyer(vnpluginroot + "/Download/big_update/Smart_renderer.exe", vnpluginroot + "/Programs/Smart_renderer.exe", false);
                        copyer(vnpluginroot + "/Download/big_update/smart_renderer.mse", vnpluginroot + "/Files/Extended/Scripts/File/smart_renderer.mse", false);
                        copyer(vnpluginroot + "/Download/big_update/smart_renderer.jpg", vnpluginroot + "/Files/Extended/Scripts/Pic/smart_renderer.jpg", false);
                        copyer(vnpluginroot + "/Download/big_update/_smart_renderer.jpg", vnpluginroot + "/Files/Extended/Scripts/SmallPic/smart_renderer.jpg", false);
                        copyer(vnpluginroot + "/Download/big_update/Multi Material.mse", vnpluginroot + "/Files/Extended/Scripts/File/Multi Material.mse", false);
                        // Multi Material.mse and textures.mse each go both to the scripts library
                        // and to Programs.
                        copyer(vnpluginroot + "/Download/big_update/Multi Material.mse", vnpluginroot + "/Programs/Multi Material.mse", false);
                        copyer(vnpluginroot + "/Download/big_update/Multi Material.jpg", vnpluginroot + "/Files/Extended/Scripts/Pic/Multi Material.jpg", false);
                        copyer(vnpluginroot + "/Download/big_update/_Multi Material.jpg", vnpluginroot + "/Files/Extended/Scripts/SmallPic/Multi Material.jpg", false);
                        copyer(vnpluginroot + "/Download/big_update/textures.mse", vnpluginroot + "/Files/Extended/Scripts/File/textures.mse", false);
                        copyer(vnpluginroot + "/Download/big_update/textures.mse", vnpluginroot + "/Programs/textures.mse", false);
                        copyer(vnpluginroot + "/Download/big_update/textures.jpg", vnpluginroot + "/Files/Extended/Scripts/Pic/textures.jpg", false);
                        copyer(vnpluginroot + "/Download/big_update/_textures.jpg", vnpluginroot + "/Files/Extended/Scripts/SmallPic/textures.jpg", false);
                        // Particles 1001 to 1005 each get a script, a large preview, a small
                        // preview and a help text.
                        copyer(vnpluginroot + "/Download/big_update/1001.ms", vnpluginroot + "/Files/Extended/Particles/File/1001.ms", false);
                        copyer(vnpluginroot + "/Download/big_update/1002.ms", vnpluginroot + "/Files/Extended/Particles/File/1002.ms", false);
                        copyer(vnpluginroot + "/Download/big_update/1003.ms", vnpluginroot + "/Files/Extended/Particles/File/1003.ms", false);
                        copyer(vnpluginroot + "/Download/big_update/1004.ms", vnpluginroot + "/Files/Extended/Particles/File/1004.ms", false);
                        copyer(vnpluginroot + "/Download/big_update/1005.ms", vnpluginroot + "/Files/Extended/Particles/File/1005.ms", false);
                        copyer(vnpluginroot + "/Download/big_update/1001.jpg", vnpluginroot + "/Files/Extended/Particles/Pic/1001.jpg", false);
                        copyer(vnpluginroot + "/Download/big_update/1002.jpg", vnpluginroot + "/Files/Extended/Particles/Pic/1002.jpg", false);
                        copyer(vnpluginroot + "/Download/big_update/1003.jpg", vnpluginroot + "/Files/Extended/Particles/Pic/1003.jpg", false);
                        copyer(vnpluginroot + "/Download/big_update/1004.jpg", vnpluginroot + "/Files/Extended/Particles/Pic/1004.jpg", false);
                        copyer(vnpluginroot + "/Download/big_update/1005.jpg", vnpluginroot + "/Files/Extended/Particles/Pic/1005.jpg", false);
                        copyer(vnpluginroot + "/Download/big_update/_1001.jpg", vnpluginroot + "/Files/Extended/Particles/SmallPic/1001.jpg", false);
                        copyer(vnpluginroot + "/Download/big_update/_1002.jpg", vnpluginroot + "/Files/Extended/Particles/SmallPic/1002.jpg", false);
                        copyer(vnpluginroot + "/Download/big_update/_1003.jpg", vnpluginroot + "/Files/Extended/Particles/SmallPic/1003.jpg", false);
                        copyer(vnpluginroot + "/Download/big_update/_1004.jpg", vnpluginroot + "/Files/Extended/Particles/SmallPic/1004.jpg", false);
                        copyer(vnpluginroot + "/Download/big_update/_1005.jpg", vnpluginroot + "/Files/Extended/Particles/SmallPic/1005.jpg", false);
                        copyer(vnpluginroot + "/Download/big_update/1001.txt", vnpluginroot + "/Files/Extended/Particles/Help/1001.txt", false);
                        copyer(vnpluginroot + "/Download/big_update/1002.txt", vnpluginroot + "/Files/Extended/Particles/Help/1002.txt", false);
                        copyer(vnpluginroot + "/Download/big_update/1003.txt", vnpluginroot + "/Files/Extended/Particles/Help/1003.txt", false);
                        copyer(vnpluginroot + "/Download/big_update/1004.txt", vnpluginroot + "/Files/Extended/Particles/Help/1004.txt", false);
                        copyer(vnpluginroot + "/Download/big_update/1005.txt", vnpluginroot + "/Files/Extended/Particles/Help/1005.txt", false);

                        copyer(vnpluginroot + "/Download/big_update/BatchRender.txt", vnpluginroot + "/Files/Extended/Scripts/Help/BatchRender.txt", false);
                        copyer(vnpluginroot + "/Download/big_update/Fibonacci.txt", vnpluginroot + "/Files/Extended/Scripts/Help/Fibonacci.txt", false);
                        copyer(vnpluginroot + "/Download/big_update/Multi Material.txt", vnpluginroot + "/Files/Extended/Scripts/Help/Multi Material.txt", false);
                        copyer(vnpluginroot + "/Download/big_update/smart_renderer.txt", vnpluginroot + "/Files/Extended/Scripts/Help/smart_renderer.txt", false);
                        copyer(vnpluginroot + "/Download/big_update/textures.txt", vnpluginroot + "/Files/Extended/Scripts/Help/textures.txt", false);

                        copyer(vnpluginroot + "/Download/big_update/ExplorerControls.dll", vnpluginroot + "/Programs/ExplorerControls.dll", false);
                        copyer(vnpluginroot + "/Download/big_update/vn_batch.dll", vnpluginroot + "/Programs/vn_batch.dll", false);
                        copyer(vnpluginroot + "/Download/big_update/batch.mse", vnpluginroot + "/Programs/batch.mse", false);
                        copyer(vnpluginroot + "/Download/big_update/BatchRender.mse", vnpluginroot + "/Files/Extended/Scripts/File/BatchRender.mse", false);
                        copyer(vnpluginroot + "/Download/big_update/BatchRender.jpg", vnpluginroot + "/Files/Extended/Scripts/Pic/BatchRender.jpg", false);
                        copyer(vnpluginroot + "/Download/big_update/_BatchRender.jpg", vnpluginroot + "/Files/Extended/Scripts/SmallPic/BatchRender.jpg", false);
                        // The Web Lights folders are made before their copies, for the same reason
                        // as the folders above: copyer does not create them.
                        Directory.CreateDirectory(vnpluginroot + "/Files/Lights/Web Lights");
                        Directory.CreateDirectory(vnpluginroot + "/Files/Lights/Web Lights/File");
                        Directory.CreateDirectory(vnpluginroot + "/Files/Lights/Web Lights/Pic");
                        Directory.CreateDirectory(vnpluginroot + "/Files/Lights/Web Lights/SmallPic");
                        copyer(vnpluginroot + "/Download/big_update/Nice.IES", vnpluginroot + "/Files/Lights/Web Lights/File/Nice.IES", false);
                        copyer(vnpluginroot + "/Download/big_update/Nice.jpg", vnpluginroot + "/Files/Lights/Web Lights/Pic/Nice.jpg", false);
                        copyer(vnpluginroot + "/Download/big_update/_Nice.jpg", vnpluginroot + "/Files/Lights/Web Lights/SmallPic/Nice.jpg", false);
                        copyer(vnpluginroot + "/Download/big_update/Logo.jpg", vnpluginroot + "/UI/Logo.jpg", false);







                    }

                    catch
                    {

                    }
                   

                    // UI images from VN Materials\\UI are copied into the new UI folder one by
                    // one.
                    try
                    {
                        copyer(vnpluginroot + "/VN Materials/UI/web_left.png", vnpluginroot + "/UI/web_left.png", false);
                    }
                    catch
                    {
                    }
                    try
                    {
                        copyer(vnpluginroot + "/VN Materials/UI/web_right.png", vnpluginroot + "/UI/web_right.png", false);
                    }
                    catch
                    {
                    }
                    try
                    {
                        copyer(vnpluginroot + "/VN Materials/UI/web_texture.png", vnpluginroot + "/UI/web_texture.png", false);
                    }
                    catch
                    {
                    }
                    try
                    {
                        copyer(vnpluginroot + "/VN Materials/UI/web_sky.png", vnpluginroot + "/UI/web_sky.png", false);
                    }
                    catch
                    {
                    }
                    try
                    {
                        copyer(vnpluginroot + "/VN Materials/UI/web_pic.png", vnpluginroot + "/UI/web_pic.png", false);
                    }
                    catch
                    {
                    }
                    try
                    {
                        copyer(vnpluginroot + "/VN Materials/UI/web_obj.png", vnpluginroot + "/UI/web_obj.png", false);
                    }
                    catch
                    {
                    }
                    try
                    {
                        copyer(vnpluginroot + "/VN Materials/UI/web_hdri.png", vnpluginroot + "/UI/web_hdri.png", false);
                    }
                    catch
                    {
                    }
                    try
                    {
                        copyer(vnpluginroot + "/VN Materials/UI/web_mat.png", vnpluginroot + "/UI/web_mat.png", false);
                    }
                    catch
                    {
                    }
                   // Reached only if nothing above threw; the migration starts two seconds later.
                   dispatcherTimer.Start();
                }
                catch
                {
                    // Appending crnt_step shows which block failed, for example the install-folder
                    // copy followed by the number of install folders.
                    MessageBox.Show("Error 110\nRun this program as administrator\n" + crnt_step);
                    this.Close();
                }
                // Runs after both success and failure, so a later run downloads the archive
                // afresh.
                try {
                    File.Delete(vnpluginroot + "/Download/big_update.Zip");
                }catch{}
            }
            else
            {
                // No archive means the download failed or never wrote the file, so the window
                // closes without migrating.
                MessageBox.Show("Error 120");
                this.Close();
            }

        }
        /// <summary>
        /// Copies from to to, overwriting. With mohem true, failures count: the target folder is
        /// created and File.Copy's exception is passed to the caller. With mohem false every
        /// failure is swallowed, including a missing source or a missing target folder.
        /// </summary>
        void copyer(string from, string to, bool mohem)
        {
            try
            {
                // A read-only target would block both the delete and the overwrite, so its
                // attributes are cleared first. A missing target throws into the empty catch.
                File.SetAttributes(to, FileAttributes.Normal);
            }
            catch
            {
            }
            try
            {
                // The old file is removed only when there is one to take its place.
                if (File.Exists(from)) File.Delete(to);
            }
            catch
            {
            }
            if (mohem)
            {
                try
                {
                    // FileInfo.Directory gives the target's folder; CreateDirectory makes it and
                    // any missing parents.
                    FileInfo file_ = new FileInfo(to);
                    Directory.CreateDirectory(file_.Directory.ToString());
                }
                catch
                {

                }
                // Copy with overwrite. Any exception, such as a missing source, goes to the
                // caller.
                File.Copy(from, to, true);
            }
            else
            {
                try
                {
                    File.Copy(from, to, true);
                }
                catch
                {

                }
            }
        }
        /// <summary>
        /// Mirrors the download's percentage, 0 to 100, on progress_download. WebClient raises this
        /// on the UI thread that started the download, so the bar can be set directly.
        /// </summary>
        private void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // A failure setting the bar is ignored so the download carries on.
            try
            {
                progress_download.Value = Convert.ToDouble(e.ProgressPercentage);
            }
            catch
            {

            }
        }

    
    }
}
