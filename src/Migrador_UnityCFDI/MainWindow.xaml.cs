/*
 * Copies two folders and migrates database rows from one chosen root folder to another, driven by
 * a WPF window. Window_Loaded or the two browse buttons fill PathDBUnity1 and PathDBUnity2, and
 * btnMigrar_Click reads both when the migration runs. The migration copies each source folder tree
 * with CopiarDirectorio and then reads every row of the source database. Each row is written into
 * the destination database with its own parameterised insert command. Every text the window uses
 * (paths, column names, command text, connection prefixes and messages) comes from Texto through
 * an integer key.
 */
namespace Migrador_UnityCFDI {
    
    
    /// <summary>
    /// MainWindow
    /// </summary>
    public partial class MainWindow : System.Windows.Window {
        
        /// <summary>
        /// Source root folder; null until Window_Loaded finds its default or the user picks one,
        /// and every source path in btnMigrar_Click is built from it.
        /// </summary>
        public string PathDBUnity1 { get; set; }
        /// <summary>
        /// Destination root folder, kept the same way as PathDBUnity1 and used for every
        /// destination path.
        /// </summary>
        public string PathDBUnity2 { get; set; }
        public MainWindow() {
        S2w3tU5LKjm30pQYW3Q.p32d0VKzUSMSQp00CD0.LHQ5e3TvIb();
        this.InitializeComponent();
        
        }

        /// <summary>
        /// Returns whatever the external lookup gives for the integer key; each call site computes
        /// its key from a constant integer expression.
        /// </summary>
        private static string Texto(int clave) {
            return Chy3A7bwej7P9OnoKT.OcMDtY2cMClYe6g6HN.odi0NvYLI(clave);
        }

        /// <summary>
        /// Reads the column whose name Texto gives for the key from the reader's current row and
        /// turns it into a string, so a DBNull value comes back as an empty string; if the reader
        /// throws for the name, the per-row catch in btnMigrar_Click handles it.
        /// </summary>
        private static string Leer(SQ.SQLiteDataReader lector, int clave) {
            return lector[Texto(clave)].ToString();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e) {
            // Ends the whole process at once instead of only closing the window.
            Environment.Exit(0);
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e) {
            if (e.ChangedButton == MouseButton.Left) {
                try {
                    // DragMove throws if the left button is no longer pressed when it runs, so the
                    // exception is swallowed to keep a quick click from failing.
                    this.DragMove();
                } catch {
                }
            }
        }

        /// <summary>
        /// Lets the user pick a folder with a file dialog: no name check and no existence check for
        /// the file, so a placeholder name can be confirmed in any existing folder, and only its
        /// directory is kept.
        /// </summary>
        private string SeleccionarCarpeta(string actual) {
            var dialogo = new Microsoft.Win32.OpenFileDialog {
                ValidateNames = false,
                CheckFileExists = false,
                CheckPathExists = true,
                FileName = Texto(unchecked(1387028279 - -1422971337) ^ -1484967646)
            };
            // ShowDialog returns a nullable bool, so comparing with true treats both cancel and
            // null as no choice.
            if (dialogo.ShowDialog() == true) {
                return Path.GetDirectoryName(dialogo.FileName);
            }
            // On cancel the previous value comes back unchanged, which can still be null if
            // nothing was ever chosen.
            return actual;
        }

        private void btnFlupDB1_Click(object sender, RoutedEventArgs e) {
            // The property and the text box are updated together so the shown path always matches
            // the one the migration uses.
            PathDBUnity1 = SeleccionarCarpeta(PathDBUnity1);
            TextUnity1.Text = PathDBUnity1;
        }

        private void btnFlupDB2_Click(object sender, RoutedEventArgs e) {
            PathDBUnity2 = SeleccionarCarpeta(PathDBUnity2);
            TextUnity2.Text = PathDBUnity2;
        }

        private void btnMigrar_Click(object sender, RoutedEventArgs e) {
            // Holds the code of the last row whose code was read, for the per-row error message;
            // it stays empty until the first code is read, and if a row fails before its code is
            // read the message shows the previous row's code.
            string registroActual = "";
            try {
                // The database file sits in a subfolder of each root; a null root makes
                // Path.Combine throw, which ends in the outer catch.
                string dbOrigen = Path.Combine(PathDBUnity1, Texto(~-82277721 ^ 82277648), Texto(~1445312388 ^ -1445312465));
                string carpetaOrigen1 = Path.Combine(PathDBUnity1, Texto(543437373 ^ 543437403));
                string carpetaOrigen2 = Path.Combine(PathDBUnity1, Texto(918353927 ^ 918354039));
                string dbDestino = Path.Combine(PathDBUnity2, Texto(-1422586886 ^ -1422586958), Texto(~-1328152476 ^ 1328152527));
                string carpetaDestino1 = Path.Combine(PathDBUnity2, Texto(-1276024055 ^ -1276023953));
                string carpetaDestino2 = Path.Combine(PathDBUnity2, Texto(-2000666777 ^ -2000666857));

                // Each folder copy has its own try, so a failure in the first copy shows a message
                // and the second copy and the database step still run.
                try {
                    // A missing source folder skips its copy without any message.
                    if (Directory.Exists(carpetaOrigen1)) {
                        if (!Directory.Exists(carpetaDestino1)) {
                            Directory.CreateDirectory(carpetaDestino1);
                        }
                        CopiarDirectorio(carpetaOrigen1, carpetaDestino1);
                    }
                } catch (Exception) {
                    MessageBox.Show(Texto(-1171492132 ^ -1171492262));
                }

                try {
                    if (Directory.Exists(carpetaOrigen2)) {
                        if (!Directory.Exists(carpetaDestino2)) {
                            Directory.CreateDirectory(carpetaDestino2);
                        }
                        CopiarDirectorio(carpetaOrigen2, carpetaDestino2);
                    }
                } catch (Exception) {
                    MessageBox.Show(Texto(unchecked(-(263260843)) ^ -263261057));
                }

                // The database step runs only when both files exist; if either is missing it is
                // skipped and the completion message at the end still shows.
                if (File.Exists(dbOrigen) && File.Exists(dbDestino)) {
                    // The connection string is a text prefix from Texto followed by the file path.
                    using (var conexionOrigen = new SQ.SQLiteConnection(Texto(1571536229 ^ 1571536043) + dbOrigen))
                    using (var conexionDestino = new SQ.SQLiteConnection(Texto(unchecked(-1107369263 + -1779987872) ^ 1407610111) + dbDestino)) {
                        // Both connections are opened before the reader starts, so the destination
                        // is ready for an insert on the first row.
                        conexionOrigen.Open();
                        conexionDestino.Open();
                        using (var consulta = new SQ.SQLiteCommand(Texto(2124525823 ^ 2124525845), conexionOrigen))
                        using (var lector = consulta.ExecuteReader()) {
                            while (lector.Read()) {
                                // Each row has its own try, so a failing row shows a message with
                                // its code and the loop goes on with the next row; rows already
                                // inserted stay written.
                                try {
                                    string campo01 = Leer(lector, 1582490139 ^ 1582489613);
                                    string codigo = Leer(lector, ~-82277721 ^ 82278270);
                                    registroActual = codigo;
                                    string campo03 = Leer(lector, 910150036 ^ 910150564);
                                    // The file path is built, not read: the destination folder 1
                                    // path, then the row's code, then a fixed suffix, so it points
                                    // into the freshly copied folder.
                                    string rutaArchivo = Path.Combine(carpetaDestino1, codigo + Texto(~1590366896 ^ -1590366461));
                                    string campo05 = Leer(lector, -245928158 ^ -245928582);
                                    string campo06 = Leer(lector, 1575753780 ^ 1575754332);
                                    string campo07 = Leer(lector, unchecked(1255469975 - 846469526) ^ 409000079);
                                    string campo08 = Leer(lector, unchecked(1052214842 + -1421527312) ^ -369311864);
                                    string campo09 = Leer(lector, 2008755325 ^ 2008755905);
                                    string campo10 = Leer(lector, unchecked(-(-1297413601)) ^ 1297413895);
                                    string campo11 = Leer(lector, 491732021 ^ -1538363977 ^ -1191095678);
                                    string campo12 = Leer(lector, unchecked(-(-1297413601)) ^ 1297413845);
                                    string campo13 = Leer(lector, ~250239764 ^ -250239103);
                                    string campo14 = Leer(lector, -245928158 ^ -245928782);
                                    string campo15 = Leer(lector, ~1590366896 ^ -1590366477);
                                    string campo16 = Leer(lector, 926780774 ^ 926781118);
                                    string campo17 = Leer(lector, 926780774 ^ 926781078);
                                    string campo18 = Leer(lector, unchecked(-(1493482031)) ^ -1493483041);
                                    string campo19 = Leer(lector, 926780774 ^ 926779720);
                                    string campo20 = Leer(lector, -220697273 ^ -220698329);
                                    string campo21 = Leer(lector, 2008755325 ^ 2008754409);
                                    string campo22 = Leer(lector, -1578528159 ^ 665548297 ^ -2042437438);
                                    string campo23 = Leer(lector, unchecked(1387028279 - -1422971337) ^ -1484966450);
                                    string campo24 = Leer(lector, unchecked(1052214842 + -1421527312) ^ -369313338);
                                    string campo25 = Leer(lector, unchecked(-1609509073 + -1883080886) ^ 802376563);
                                    string campo26 = Leer(lector, 2073122600 ^ 2073121292);
                                    string campo27 = Leer(lector, 1558149886 ^ 1558151092);
                                    string campo28 = Leer(lector, 491732021 ^ -1538363977 ^ -1191095056);
                                    string campo29 = Leer(lector, 1861241139 ^ 1861242007);
                                    string campo30 = Leer(lector, 543437373 ^ 543438841);
                                    string campo31 = Leer(lector, ~1590366896 ^ -1590368085);
                                    string campo32 = Leer(lector, -328434341 ^ -328434857);
                                    string campo33 = Leer(lector, 1876971358 ^ 1876969792);
                                    string campo34 = Leer(lector, -1422586886 ^ -1422586432);
                                    string campo35 = Leer(lector, -220697273 ^ -220697839);
                                    string campo36 = Leer(lector, ~-164456164 ^ 164454543);
                                    string campo37 = Leer(lector, 910150036 ^ 910151436);
                                    // These nine texts are the same for every row and are written
                                    // into the command text itself, not passed as parameters.
                                    string fijo1 = Texto(-2000625404 ^ -2000623676);
                                    string fijo2 = Texto(unchecked(1332346945 + 1792016502) ^ -1170602397);
                                    string fijo3 = Texto(2146241376 ^ 2146241978);
                                    string fijo4 = Texto(-1276024055 ^ -1276023341);
                                    string fijo5 = Texto(903178932 >> 4 ^ 56447103);
                                    string fijo6 = Texto(-1405387199 >> 3 ^ -175675108);
                                    string fijo7 = Texto(-2122783312 ^ -2122783920);
                                    string fijo8 = Texto(-255929088 ^ -255929376);
                                    string fijo9 = Texto(2120409501 ^ 2120411005);

                                    // The array alternates command text pieces and values: indices
                                    // 0 to 73 hold 37 text-and-value pairs with values at the odd
                                    // indices 1 to 73, then come the fijo pairs and a last text
                                    // piece, 111 entries in all.
                                    string[] sentencia = unchecked(new string[] {
                                        Texto(1387028279 - -1422971337 ^ -1484966390), campo01,
                                        Texto(82227226 + 1962736132 ^ 2044962020), codigo,
                                        Texto(1186396686 ^ -925962104 ^ -1904737156), campo03,
                                        Texto(2105931043 ^ 2105932761), rutaArchivo,
                                        Texto(1552111275 + 1652005303 ^ -1090847080), campo05,
                                        Texto(1403472106 << 2 ^ 1318923602), campo06,
                                        Texto(-1643848801 << 2 ^ 2014535814), campo07,
                                        Texto(-(-1297413601) ^ 1297414939), campo08,
                                        Texto(-491696993 ^ -491699611), campo09,
                                        Texto(-1456947369 << 5 ^ 622322714), campo10,
                                        Texto(-204166245 ^ -204167839), campo11,
                                        Texto(-2066270980 >> 3 ^ -258283419), campo12,
                                        Texto(1575753780 ^ 1575753422), campo13,
                                        Texto(-1593803402 ^ -1593805940), campo14,
                                        Texto(-(263260843) ^ -263259217), campo15,
                                        Texto(~1498175913 ^ -1498175316), campo16,
                                        Texto(-952341802 ^ -952343508), campo17,
                                        Texto(-(-530587900) ^ 530591238), campo18,
                                        Texto(-(855149978) ^ -855147364), campo19,
                                        Texto(~250239764 ^ -250238447), campo20,
                                        Texto(-892963988 ^ -892961386), campo21,
                                        Texto(2021562177 << 5 ^ 265479898), campo22,
                                        Texto(-830678779 >> 5 ^ -25958350), campo23,
                                        Texto(-204166245 ^ -204167839), campo24,
                                        Texto(1256445865 << 6 ^ -1191844678), campo25,
                                        Texto(1270778591 ^ 1270776869), campo26,
                                        Texto(~1498175913 ^ -1498175316), campo27,
                                        Texto(2065182111 ^ 2065179493), campo28,
                                        Texto(-(638197627) ^ -638194049), campo29,
                                        Texto(-2060358652 ^ -990560144 ^ 1103372942), campo30,
                                        Texto(-1593803402 ^ -1593805940), campo31,
                                        Texto(275703149 - 1390379441 ^ -1114673850), campo32,
                                        Texto(1332346945 + 1792016502 ^ -1170600371), campo33,
                                        Texto(-36262001 ^ -92837646 ^ 128043399), campo34,
                                        Texto(-1294954899 << 1 ^ 1705054752), campo35,
                                        Texto(1106173515 ^ 1104039747 ^ 2138098), campo36,
                                        Texto(-1540454770 ^ -1540454284), campo37,
                                        Texto(-1405387199 >> 3 ^ -175677134), fijo1,
                                        Texto(1407792872 + 1662802777 ^ -1224368965), fijo2,
                                        Texto(1861241139 ^ 1861240777), fijo3,
                                        Texto(-2000625404 ^ -2000621570), fijo4,
                                        Texto(-(1493482031) ^ -1493480661), fijo5,
                                        Texto(1552111275 + 1652005303 ^ -1090847080), fijo6,
                                        Texto(1407792872 + 1662802777 ^ -1224368965), fijo7,
                                        Texto(-1276024055 ^ -1276025357), fijo8,
                                        Texto(1052214842 + -1421527312 ^ -369314864), fijo9,
                                        Texto(926780774 ^ 926778268), fijo1,
                                        Texto(1407792872 + 1662802777 ^ -1224368965), fijo2,
                                        Texto(-1303005118 + -240635385 ^ -1543641933), fijo3,
                                        Texto(-1210026825 ^ -1210025395), fijo4,
                                        Texto(-(-530587900) ^ 530591238), fijo5,
                                        Texto(399122370 ^ 399118648), fijo6,
                                        Texto(-(2095546144) ^ -2095542758), fijo7,
                                        Texto(-93549388 << 4 ^ -1496791622), fijo8,
                                        Texto(999849010 ^ 999846600), fijo9,
                                        Texto(2008755325 ^ 2008753017)
                                    });

                                    // A new command is made for each row, so parameters from one
                                    // row never carry over to the next.
                                    using (var insercion = new SQ.SQLiteCommand(conexionDestino)) {
                                        // The record's 37 values (campo01 to campo37, codigo and rutaArchivo among them) go in as parameters, without their quotes; the fijo values stay in the text.
                                        for (int i = 1; i < 2 * 37; i += 2) {
                                            // The parameter names follow the array index, giving
                                            // @p1, @p3 and so on up to @p73.
                                            insercion.Parameters.AddWithValue("@p" + i, sentencia[i]);
                                            // The text before a value loses its trailing quote and
                                            // the text after it loses its leading quote, so a
                                            // piece between two values is trimmed at both ends
                                            // over two steps; at i = 73 the piece after the value
                                            // is index 74, the one before fijo1.
                                            sentencia[i - 1] = sentencia[i - 1].TrimEnd('\'');
                                            sentencia[i + 1] = sentencia[i + 1].TrimStart('\'');
                                            sentencia[i] = "@p" + i;
                                        }
                                        // Joining all 111 entries gives the final command text
                                        // with the 37 placeholders in place of the values.
                                        insercion.CommandText = string.Concat(sentencia);
                                        insercion.ExecuteNonQuery();
                                    }
                                } catch (Exception) {
                                    // The message ends with registroActual, so it names the code
                                    // of the row that failed whenever that code had already been
                                    // read.
                                    MessageBox.Show(Texto(unchecked(1276428951 - -573788655) ^ 1850219400) + registroActual);
                                }
                            }
                        }
                    }
                }
                // Shown whenever the outer try gets this far, even when the database step was
                // skipped or some rows failed.
                MessageBox.Show(Texto(2124525823 ^ 2124529543));
            } catch (Exception) {
                // Reached when path building, opening a connection, running the query or reading a
                // row throws outside the per-row catch; the completion message is then not shown.
                MessageBox.Show(Texto(2033918507 >> 1 ^ 1016962735));
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e) {
            // Environment variables in the looked-up text are expanded before the check; if the
            // folder does not exist the property stays as it was, null at start.
            string rutaUnity1 = Environment.ExpandEnvironmentVariables(Texto(-1422586886 ^ -1422588922));
            if (Directory.Exists(rutaUnity1)) {
                PathDBUnity1 = rutaUnity1;
                TextUnity1.Text = PathDBUnity1;
            }
            // The second default is a fixed text with no variable expansion, set only if that
            // folder exists.
            string rutaUnity2 = Texto(95424544 ^ 95420540);
            if (Directory.Exists(rutaUnity2)) {
                PathDBUnity2 = rutaUnity2;
                TextUnity2.Text = PathDBUnity2;
            }
        }

        /// <summary>
        /// Recreates the folder tree of origen under destino, then copies every file without
        /// overwriting.
        /// </summary>
        private static void CopiarDirectorio(string origen, string destino) {
            // Each subfolder path is mapped by replacing the origen text with destino, so a
            // subfolder D under origen becomes D under destino; CreateDirectory does nothing for a
            // folder that already exists.
            foreach (string carpeta in Directory.GetDirectories(origen, Texto(~-1328152476 ^ 1328148271), SearchOption.AllDirectories)) {
                Directory.CreateDirectory(carpeta.Replace(origen, destino));
            }
            // All directories are searched, so files in nested folders are copied as well as those
            // at the top level.
            foreach (string archivo in Directory.GetFiles(origen, Texto(-1205110720 >> 1 ^ -602559334), SearchOption.AllDirectories)) {
                try {
                    // With overwrite set to false a file that already exists in the destination
                    // throws, and the empty catch skips it so the remaining files are still
                    // copied.
                    File.Copy(archivo, archivo.Replace(origen, destino), false);
                } catch (Exception) {
                }
            }
        }
    }
}
