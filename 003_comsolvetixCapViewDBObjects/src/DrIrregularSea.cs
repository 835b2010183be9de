/*
 * Holds an irregular sea's settings, moves them between database rows, string arrays and SQL text,
 * and turns its wave components into screen drawings and time-series results. Loading sets the
 * scalar fields first and then fetches the three component collections by the sea's name, so Name
 * must be set before that fetch. Drawing resolves components for the current Type, solves an Airy
 * wave number for each, then traces the surface point by point along the sea's direction,
 * optionally blending in a regular wave near its crest time. The profile methods sample surface
 * height over time at one distance, find the highest crest and the troughs on either side, and
 * refine them by repeated step halving. State read throughout comes from the static DbScreen: load
 * case water data, current time, ground motion and the projection to screen.
 */
using System;
using System.Data;
using com.solvetix.CapView.Objects;
using com.solvetix.Objects;
using com.solvetix.UtilG;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using com.solvetix.CapView.DB.Objects;

namespace com.solvetix.CapView.DB.Objects 
{
    /// <summary>
    /// Extends IrregularSea with persistence in two forms (named DataRow columns and positional
    /// string arrays), SQL text building, drawing through IDraw, and time-series crest and trough
    /// analysis; the drawing and analysis paths share the Airy wave-number solve with Tolerance and
    /// Iterations.
    /// </summary>
    public class DrIrregularSea : IrregularSea, IDrHasName, IDraw
    {
        /// <summary>
        /// Optional regular wave blended into the drawn surface; blending is on only while this is
        /// not null and RegWaveCrestTime is positive, and SetRegWave sets both.
        /// </summary>
        public DrWaveData RegWave;
        /// <summary>
        /// Reference time for the regular-wave blend weight; the default of zero keeps blending off
        /// in both drawing paths.
        /// </summary>
        public double RegWaveCrestTime = 0;
        /// <summary>
        /// Multiplies every component height before the Airy solve, scales drawn irregular heights
        /// and sampled profiles, and is divided out of stored crest and trough heights before
        /// SetExactValues refines them.
        /// </summary>
        public double WaveHeightScaleFactor = 1;

        public DrIrregularSea() {}

		/// <summary>
		/// Copies only through the base copy constructor; RegWave, RegWaveCrestTime and
		/// WaveHeightScaleFactor start at their initial values (null, 0 and 1).
		/// </summary>
		public DrIrregularSea(DrIrregularSea irrSea)
			: base(irrSea)
		{
		}

        public DrIrregularSea(DataRow dr) {
            SetFrom(dr);
        }


        public DrIrregularSea(String[] dr) {
            SetFrom(dr);
        }


		/// <summary>
		/// Reads fields by position in DbColumnNames order. Indexes 0 to 30 are required; Hs2, Tp2
		/// and Lambda2 at 31 to 33 are read only when the array has at least 34 entries, so a
		/// 31-entry array loads and leaves those three as they were. The component collections are
		/// fetched last because their lookup key is built from Name.
		/// </summary>
		public void SetFrom(string[] dr)
		{
			Name = dr[0];
			Id = ObjectUtil.ToInt(dr[1]);
			Depth = ObjectUtil.ToDouble(dr[2]);
			Cutoff = ObjectUtil.ToDouble(dr[3]);
			Tolerance = ObjectUtil.ToDouble(dr[4]);
			Iterations = ObjectUtil.ToInt(dr[5]);
			Type = ObjectUtil.ToInt(dr[6]);
			StretchCode = ObjectUtil.ToInt(dr[7]);
			BlockType = ObjectUtil.ToInt(dr[8]);
			Direction.X = ObjectUtil.ToDouble(dr[9]);
			Direction.Y = ObjectUtil.ToDouble(dr[10]);
			Direction.Z = ObjectUtil.ToDouble(dr[11]);
			MinFrequency = ObjectUtil.ToDouble(dr[12]);
			MaxFrequency = ObjectUtil.ToDouble(dr[13]);
			FrequencyInc = ObjectUtil.ToDouble(dr[14]);
			WindVelocity = ObjectUtil.ToDouble(dr[15]);
			FetchInFt = ObjectUtil.ToDouble(dr[16]);
			ISeed = ObjectUtil.ToInt(dr[17]);
			Hs = ObjectUtil.ToDouble(dr[18]);
			Tp = ObjectUtil.ToDouble(dr[19]);
			Gamma = ObjectUtil.ToDouble(dr[20]);
			NoOfWaveComponents = ObjectUtil.ToInt(dr[21]);
			QualificationType = ObjectUtil.ToInt(dr[22]);
			TimeMaxOccurs = ObjectUtil.ToDouble(dr[23]);
			WaveDurtion = ObjectUtil.ToDouble(dr[24]);
			TimeInterval = ObjectUtil.ToDouble(dr[25]);
			TargetWaveHeight = ObjectUtil.ToDouble(dr[26]);
			WaveHeightTolRatio = ObjectUtil.ToDouble(dr[27]);
			CrestToHmaxMin = ObjectUtil.ToDouble(dr[28]);
			CrestToHmaxMax = ObjectUtil.ToDouble(dr[29]);
			GenerationType = ObjectUtil.ToInt(dr[30]);

			// Length greater than 33 means index 33 exists; an array of 32 or 33 entries skips all
			// three values rather than reading part of them.
			if (dr.Length > 33)
			{
                Hs2 = ObjectUtil.ToDouble(dr[31]);
                Tp2 = ObjectUtil.ToDouble(dr[32]);
				Lambda2 = ObjectUtil.ToDouble(dr[33]);
			}
            SetFromForWaveComp();
		}

        /// <summary>
        /// Replaces WaveComps, UserSpectra and MDWaveComps with what the DbScreen.IrregSea1 tables
        /// return for the key Name followed by a hyphen; for a sea named S1 the key is "S1-". Any
        /// collection held before is dropped, including components that
        /// GenerateAndGetWaveComponents had generated and cached in WaveComps.
        /// </summary>
        private void SetFromForWaveComp() {
            WaveComps = DbScreen.IrregSea1.dbIrregWaveComponent.GetAll(Name + "-");
            UserSpectra = DbScreen.IrregSea1.dbIrregWaveSpectra.GetAll(Name + "-");
            MDWaveComps = DbScreen.IrregSea1.dbIrregMultiDirWaveComp.GetAll(Name + "-");
        }


        /// <summary>
        /// Reads the same 31 values as the array version, by column name, but not Hs2, Tp2 or
        /// Lambda2, so those keep their prior values. Name uses a direct string cast rather than an
        /// ObjectUtil conversion, so a DBNull or non-string cell throws InvalidCastException.
        /// </summary>
        public void SetFrom(DataRow dr) {
            Name = (String) dr["Name"];
            Id = ObjectUtil.ToInt(dr["EntityId"]);
            Depth = ObjectUtil.ToDouble(dr["Depth"]);
            Cutoff = ObjectUtil.ToDouble(dr["Cutoff"]);
            Tolerance = ObjectUtil.ToDouble(dr["Tolerance"]);
            Iterations = ObjectUtil.ToInt(dr["Iterations"]);
            Type = ObjectUtil.ToInt(dr["Type"]);
            StretchCode = ObjectUtil.ToInt(dr["StretchCode"]);
            BlockType = ObjectUtil.ToInt(dr["BlockType"]);
            Direction.X = ObjectUtil.ToDouble(dr["DirectionX"]);
            Direction.Y = ObjectUtil.ToDouble(dr["DirectionY"]);
            Direction.Z = ObjectUtil.ToDouble(dr["DirectionZ"]);
            MinFrequency = ObjectUtil.ToDouble(dr["MinFrequency"]);
            MaxFrequency = ObjectUtil.ToDouble(dr["MaxFrequency"]);
            FrequencyInc = ObjectUtil.ToDouble(dr["FrequencyInc"]);
            WindVelocity = ObjectUtil.ToDouble(dr["WindVelocity"]);
            FetchInFt = ObjectUtil.ToDouble(dr["FetchInFt"]);
            ISeed = ObjectUtil.ToInt(dr["ISeed"]);
            Hs = ObjectUtil.ToDouble(dr["Hs"]);
            Tp = ObjectUtil.ToDouble(dr["Tp"]);
            Gamma = ObjectUtil.ToDouble(dr["Gamma"]);
            NoOfWaveComponents = ObjectUtil.ToInt(dr["NoOfCompnts"]);
            QualificationType = ObjectUtil.ToInt(dr["QualifType"]);
            TimeMaxOccurs = ObjectUtil.ToDouble(dr["TimeMax"]);
            WaveDurtion = ObjectUtil.ToDouble(dr["WaveDuration"]);
            TimeInterval = ObjectUtil.ToDouble(dr["TimeInterval"]);
            TargetWaveHeight = ObjectUtil.ToDouble(dr["TargetWHeight"]);
            WaveHeightTolRatio = ObjectUtil.ToDouble(dr["WHTolRatio"]);
            CrestToHmaxMin = ObjectUtil.ToDouble(dr["CrestToHmaxMin"]);
            CrestToHmaxMax = ObjectUtil.ToDouble(dr["CrestToHmaxMax"]);
            GenerationType = ObjectUtil.ToInt(dr["GenerationType"]);
            SetFromForWaveComp();
        }

        /// <summary>
        /// Writes the same 31 columns back by name; Hs2, Tp2 and Lambda2 are not written, matching
        /// SetFrom(DataRow). The row's table must have every named column, or the DataRow indexer
        /// throws.
        /// </summary>
        public void ConvertTo(DataRow dr) {
            dr["Name"] = Name;
            dr["EntityId"] = Id;
            dr["Depth"] = Depth;
            dr["Cutoff"] = Cutoff;
            dr["Tolerance"] = Tolerance;
            dr["Iterations"] = Iterations;
            dr["Type"] = Type;
            dr["StretchCode"] = StretchCode;
            dr["BlockType"] = BlockType;
            dr["DirectionX"] = Direction.X;
            dr["DirectionY"] = Direction.Y;
            dr["DirectionZ"] = Direction.Z;
            dr["MinFrequency"] = MinFrequency;
            dr["MaxFrequency"] = MaxFrequency;
            dr["FrequencyInc"] = FrequencyInc;
            dr["WindVelocity"] = WindVelocity;
            dr["FetchInFt"] = FetchInFt;
            dr["ISeed"] = ISeed;
            dr["Hs"] = Hs;
            dr["Tp"] = Tp;
            dr["Gamma"] = Gamma;
            dr["NoOfCompnts"] = NoOfWaveComponents;
            dr["QualifType"] = QualificationType;
            dr["TimeMax"] = TimeMaxOccurs;
            dr["WaveDuration"] = WaveDurtion;
            dr["TimeInterval"] = TimeInterval;
            dr["TargetWHeight"] = TargetWaveHeight;
            dr["WHTolRatio"] = WaveHeightTolRatio;
            dr["CrestToHmaxMin"] = CrestToHmaxMin;
            dr["CrestToHmaxMax"] = CrestToHmaxMax;
            dr["GenerationType"] = GenerationType;
        }


        /// <summary>
        /// Fixes both the length (34) and the index order of the string-array form;
        /// SetFrom(string[]) and ConvertToStrings use these positions directly, so inserting or
        /// reordering a name here must be matched at the same index in both methods.
        /// </summary>
        public static String[] DbColumnNames = new String[]  {
                       "Name", "EntityId", "Depth", "Cutoff", "Tolerance", "Iterations", 
                       "Type", "StretchCode", "BlockType", "DirectionX", "DirectionY", "DirectionZ", 
                       "MinFrequency", "MaxFrequency", "FrequencyInc", "WindVelocity",  
                       "FetchInFt", "ISeed", "Hs", "Tp", "Gamma", "NoOfCompnts", "QualifType", 
                       "TimeMax", "WaveDuration", "TimeInterval", "TargetWHeight", "WHTolRatio",
                       "CrestToHmaxMin", "CrestToHmaxMax", "GenerationType", 
                       "Hs2", "Tp2", "Lambda2"
        };


        /// <summary>
        /// Returns 34 strings in DbColumnNames order, including Hs2, Tp2 and Lambda2, so this
        /// output fed back into SetFrom(string[]) takes the branch that reads them. Numbers use
        /// plain ToString, which formats with the current culture.
        /// </summary>
        public String[] ConvertToStrings() {
            String[] vv = new String[DbColumnNames.Length];
            vv[0] = Name;
            vv[1] = Id.ToString();
            vv[2] = Depth.ToString();
            vv[3] = Cutoff.ToString();
            vv[4] = Tolerance.ToString();
            vv[5] = Iterations.ToString();
            vv[6] = Type.ToString();
            vv[7] = StretchCode.ToString();
            vv[8] = BlockType.ToString();
            vv[9] = Direction.X.ToString();
            vv[10] = Direction.Y.ToString();
            vv[11] = Direction.Z.ToString();
            vv[12] = MinFrequency.ToString();
            vv[13] = MaxFrequency.ToString();
            vv[14] = FrequencyInc.ToString();
            vv[15] = WindVelocity.ToString();
            vv[16] = FetchInFt.ToString();
            vv[17] = ISeed.ToString();
            vv[18] = Hs.ToString();
            vv[19] = Tp.ToString();
            vv[20] = Gamma.ToString();
            vv[21] = NoOfWaveComponents.ToString();
            vv[22] = QualificationType.ToString();
            vv[23] = TimeMaxOccurs.ToString();
            vv[24] = WaveDurtion.ToString();
            vv[25] = TimeInterval.ToString();
            vv[26] = TargetWaveHeight.ToString();
            vv[27] = WaveHeightTolRatio.ToString();
            vv[28] = CrestToHmaxMin.ToString();
            vv[29] = CrestToHmaxMax.ToString();
            vv[30] = GenerationType.ToString();
            vv[31] = Hs2.ToString();
            vv[32] = Tp2.ToString();
            vv[33] = Lambda2.ToString();
            return vv;
        }


        /// <summary>
        /// Substituted for {0} in both SQL templates.
        /// </summary>
        public string GetTableName() {
            return ("IrregularSea");
        }

        /// <summary>
        /// Slots {1} to {31} are filled by GetStmt; the column list order here must line up with
        /// those slot numbers, so GenerationType sits at slot 28 and EntityId at slot 31. Hs2, Tp2
        /// and Lambda2 have no slot.
        /// </summary>
        private static String INSERT_STMT = "INSERT INTO {0} (Name, Depth, Cutoff, Tolerance, Iterations, Type, StretchCode, BlockType, DirectionX, DirectionY, DirectionZ, MinFrequency, MaxFrequency, FrequencyInc, WindVelocity, FetchInFt, ISeed, Hs, Tp, Gamma, NoOfCompnts, QualifType, TimeMax, WaveDuration, TimeInterval, TargetWHeight, WHTolRatio, GenerationType, CrestToHmaxMin, CrestToHmaxMax, EntityId) VALUES({1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, {21}, {22}, {23}, {24}, {25}, {26}, {27}, {28}, {29}, {30}, {31})";
        /// <summary>
        /// Uses the same slot numbers as INSERT_STMT and selects the row by Name ({1}), so the
        /// stored row must already carry the current Name; EntityId is rewritten rather than used
        /// as the key.
        /// </summary>
        private static String UPDATE_STMT = "UPDATE {0} SET Depth={2}, Cutoff={3}, Tolerance={4}, Iterations={5}, Type={6}, StretchCode={7}, BlockType={8}, DirectionX={9}, DirectionY={10}, DirectionZ={11}, MinFrequency={12}, MaxFrequency={13}, FrequencyInc={14}, WindVelocity={15}, FetchInFt={16}, ISeed={17}, Hs={18}, Tp={19}, Gamma={20}, NoOfCompnts={21}, QualifType={22}, TimeMax={23}, WaveDuration={24}, TimeInterval={25}, TargetWHeight={26}, WHTolRatio={27}, GenerationType={28}, CrestToHmaxMin={29}, CrestToHmaxMax={30}, EntityId={31} where Name={1}";

        public string GetInsertStmt()
        {
            return (GetStmt(INSERT_STMT));
        }

        public string GetUpdateStmt()
        {
            return (GetStmt(UPDATE_STMT));
        }

        /// <summary>
        /// Fills slots with plain string Replace. The closing brace in each token keeps "{1}" from
        /// matching inside "{10}" to "{19}", which is what lets a simple Replace work for two-digit
        /// slots. Each value becomes SQL text through ObjectUtil.ToDB.
        /// </summary>
        private string GetStmt(string stmt)
        {
            stmt = stmt.Replace("{0}", GetTableName());
            stmt = stmt.Replace("{1}", ObjectUtil.ToDB(Name));
            stmt = stmt.Replace("{2}", ObjectUtil.ToDB(Depth));
            stmt = stmt.Replace("{3}", ObjectUtil.ToDB(Cutoff));
            stmt = stmt.Replace("{4}", ObjectUtil.ToDB(Tolerance));
            stmt = stmt.Replace("{5}", ObjectUtil.ToDB(Iterations));
            stmt = stmt.Replace("{6}", ObjectUtil.ToDB(Type));
            stmt = stmt.Replace("{7}", ObjectUtil.ToDB(StretchCode));
            stmt = stmt.Replace("{8}", ObjectUtil.ToDB(BlockType));
            stmt = stmt.Replace("{9}", ObjectUtil.ToDB(Direction.X));
            stmt = stmt.Replace("{10}", ObjectUtil.ToDB(Direction.Y));
            stmt = stmt.Replace("{11}", ObjectUtil.ToDB(Direction.Z));
            stmt = stmt.Replace("{12}", ObjectUtil.ToDB(MinFrequency));
            stmt = stmt.Replace("{13}", ObjectUtil.ToDB(MaxFrequency));
            stmt = stmt.Replace("{14}", ObjectUtil.ToDB(FrequencyInc));
            stmt = stmt.Replace("{15}", ObjectUtil.ToDB(WindVelocity));
            stmt = stmt.Replace("{16}", ObjectUtil.ToDB(FetchInFt));
            stmt = stmt.Replace("{17}", ObjectUtil.ToDB(ISeed));
            stmt = stmt.Replace("{18}", ObjectUtil.ToDB(Hs));
            stmt = stmt.Replace("{19}", ObjectUtil.ToDB(Tp));
            stmt = stmt.Replace("{20}", ObjectUtil.ToDB(Gamma));
            stmt = stmt.Replace("{21}", ObjectUtil.ToDB(NoOfWaveComponents));
            stmt = stmt.Replace("{22}", ObjectUtil.ToDB(QualificationType));
            stmt = stmt.Replace("{23}", ObjectUtil.ToDB(TimeMaxOccurs));
            stmt = stmt.Replace("{24}", ObjectUtil.ToDB(WaveDurtion));
            stmt = stmt.Replace("{25}", ObjectUtil.ToDB(TimeInterval));
            stmt = stmt.Replace("{26}", ObjectUtil.ToDB(TargetWaveHeight));
            stmt = stmt.Replace("{27}", ObjectUtil.ToDB(WaveHeightTolRatio));
            stmt = stmt.Replace("{28}", ObjectUtil.ToDB(GenerationType));
            stmt = stmt.Replace("{29}", ObjectUtil.ToDB(CrestToHmaxMin));
            stmt = stmt.Replace("{30}", ObjectUtil.ToDB(CrestToHmaxMax));
            stmt = stmt.Replace("{31}", ObjectUtil.ToDB(Id));
            return (stmt);
        }

        #region Draw

        /// <summary>
        /// Relative tolerance for the crest and trough refinement: two heights a and b count as
        /// equal when |(a − b) / (a + b)| is at most 1e-6.
        /// </summary>
        private const double TolSearch = 0.000001;

        /// <summary>
        /// Forwards with Color.Blue, which the full Draw treats as the normal colour and swaps for
        /// LightBlue on dotted lines.
        /// </summary>
        public void Draw(ScreenEntity se, Image image, Graphics g) {
            Draw(se, image, g, Color.Blue);
        }

        public void Draw(ScreenEntity se, Image image, Graphics g, Color color) {
            Draw(se, image, g, DbScreen.LoadCaseWaveLoad, DbScreen.LoadCaseWaterData,
                DbScreen.CurrentTime, Color.Blue);
        }

        /// <summary>
        /// Same inputs as the plain overloads but keeps the given colour, so any colour other than
        /// Blue is drawn as passed.
        /// </summary>
        public void DrawHighlighted(ScreenEntity se, Image image, Graphics g, Color color) {
            Draw(se, image, g, DbScreen.LoadCaseWaveLoad, DbScreen.LoadCaseWaterData,
                DbScreen.CurrentTime, color);
        }

        //In ft (feet) 

        public void Draw(ScreenEntity se, Image image, Graphics g,
                         DrWaveLoad waveLoad, DfWaterData waterData,
                         double currentTime, Color color) {
            // Visibility is judged by a single point, the origin at the water surface elevation
            // (see IsShownOnScreen), not by the extent of the wave.
            if (IsShownOnScreen(se, 0, image.Width, 0, image.Height)) {
                // A positive time draws the live surface in solid lines. At time zero or less the
                // wave is drawn dotted instead. In either case, a failed wave draw is replaced by
                // a solid flat line at the full water surface elevation along the sea's direction.
                if (currentTime > 0) {
                    if (!DrawWave(se, image, g,
                                  waveLoad, waterData, currentTime, color,
                                  DashStyle.Solid)) {
                        ScreenWaveSurface.DrawStiffWaterSurface(image, g, waterData.GetWaterSurfaceFullElevation(),
                                                                color, Direction.X, Direction.Y, DashStyle.Solid);
                    }
                } else {
                    bool success = false;
                    // Blue is swapped for LightBlue on the dotted pass; any other colour, as
                    // passed by DrawHighlighted, is kept.
                    if (color != Color.Blue) {
                        success = DrawWave(se, image, g,
                                                      waveLoad, waterData, currentTime, color,
                                                      DashStyle.Dot);
                    } else {
                        success = DrawWave(se, image, g,
                                        waveLoad, waterData, currentTime, System.Drawing.Color.LightBlue,
                                        DashStyle.Dot);
                    }
                    if (!success) {
                        ScreenWaveSurface.DrawStiffWaterSurface(image, g, waterData.GetWaterSurfaceFullElevation(),
                                                                color, Direction.X, Direction.Y, DashStyle.Solid);
                    }
                    // With ShowWaterSurface equal to 2, the flat still-water line is also drawn
                    // dotted after whatever the wave draw produced.
                    if (DbScreen.ShowWaterSurface == 2) {
                        if (color != Color.Blue) {
                            ScreenWaveSurface.DrawStiffWaterSurface(image, g, waterData.GetWaterSurfaceFullElevation(),
                                                                    color, Direction.X, Direction.Y, DashStyle.Dot);
                        } else {
                            ScreenWaveSurface.DrawStiffWaterSurface(image, g, waterData.GetWaterSurfaceFullElevation(),
                                                                     System.Drawing.Color.LightBlue, 
                                                                     Direction.X, Direction.Y, DashStyle.Dot);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Dispatches by Type: Type 1 needs gravity for the Pierson–Moskowitz generator, and all
        /// other types go to the parameterless version, which throws for Type 1. Code that may meet
        /// Type 1 therefore has to come through this overload.
        /// </summary>
        public ArrayList GenerateAndGetWaveComponents(double gravity) {
            if (Type == 1) {
                return GenerateAndGetWaveComponentsForPM(gravity);
            } else {
                return GenerateAndGetWaveComponents();
            }
        }

        /// <summary>
        /// Generates fresh components on each call from WindVelocity, the frequency range and step,
        /// gravity and ISeed; nothing is cached in WaveComps. Called with any other Type it throws.
        /// </summary>
        public ArrayList GenerateAndGetWaveComponentsForPM(double gravity) {
            if (Type == 1) {
                return ScreenWaveSurface.GetPiersonMoskowitzSpectrumHeight(WindVelocity, MinFrequency, MaxFrequency, FrequencyInc,
                                                                gravity, ISeed);
            } else {
                throw new Exception("Programing error! Please call GenerateAndGetWaveComponents() instead.");
            }
        }

        /// <summary>
        /// Type 0 returns the stored WaveComps. When that list is empty and GenerationType is 5,
        /// components are generated from Hs, Tp, Gamma and the qualification settings, then cached
        /// in WaveComps so later calls reuse them until SetFromForWaveComp reloads. Type 2 builds
        /// components from UserSpectra, Type 3 returns MDWaveComps as stored, Type 1 throws, and
        /// any other Type gives null.
        /// </summary>
        public ArrayList GenerateAndGetWaveComponents() {
            if (Type == 0) {
                if (WaveComps.Count <= 0) {
                    // With an empty list this test passes unless NoOfWaveComponents is 0, in which
                    // case null comes back instead of a generated set.
                    if (Type == 0 && GenerationType == 5 && WaveComps.Count != NoOfWaveComponents) {
                        WaveComps = ScreenWaveSurface.GetJonswapSpectrumHeightFromHs(Name,Hs, Tp, Gamma, ISeed, NoOfWaveComponents, QualificationType,
                                                                    TargetWaveHeight, WaveHeightTolRatio, TimeInterval,
                                                                     WaveDurtion, TimeMaxOccurs, CrestToHmaxMin, CrestToHmaxMax);

                    } else {
                        return null;
                    }
                }
                return WaveComps;
            } else if (Type == 2) {
                return GetWaveComponentsFromUserSpectra();
            } else if (Type == 1) {
                throw new Exception("Programing error! Please call GenerateAndGetWaveComponents(double gravity) instead.");
            } else if (Type == 3) {
                return MDWaveComps;
            }
            return null;
        }


        /// <summary>
        /// Samples UserSpectra at evenly spaced frequencies from MinFrequency to MaxFrequency
        /// inclusive. Example: 0.05 to 0.25 with step 0.05 gives (0.2 / 0.05 + 1e-9) truncated to
        /// 4, plus 1, so 5 components with periods 20, 10, 6.67, 5 and 4. The 1e-9 keeps a quotient
        /// such as 3.9999999 from truncating to 3. The guard rejects a zero step or frequency,
        /// which would divide by zero in the count or the period.
        /// </summary>
        private ArrayList GetWaveComponentsFromUserSpectra() {
            if (FrequencyInc <= 0 || MinFrequency <= 0 || MaxFrequency < MinFrequency) return null;

            ArrayList vv = new ArrayList();
            int nn = (int)(Math.Abs(MaxFrequency - MinFrequency) / FrequencyInc + 1e-9) + 1;
            double f = MinFrequency;
            // The local seed restarts at 1 on every call and is advanced through ref by
            // GetPhaseInDeg together with ISeed, so each call starts the phase sequence from the
            // same local state.
            int seed = 1;
            for (int i = 0; i < nn; i++) {
                IrregWaveComponent wc = new IrregWaveComponent();
                wc.Period = 1 / f;
                wc.Height = IrregWaveSpectra.GetWaveHeight(UserSpectra, f, FrequencyInc);
                wc.PhaseAngleInDeg = ScreenWaveSurface.GetPhaseInDeg(ref seed, ISeed);
                vv.Add(wc);
                f += FrequencyInc;
            } 
            return vv;
        }
        
        /// <summary>
        /// Differs from GenerateAndGetWaveComponents for Types 1 and 2, returning null instead of
        /// generating or throwing. DrawWave uses this method, so those two types never get a drawn
        /// wave and Draw falls back to the flat line.
        /// </summary>
        public ArrayList GetWaveComponents() {
            
            if (Type == 0) {
                if (WaveComps.Count <= 0) {
                    if (Type == 0 && GenerationType == 5 && WaveComps.Count != NoOfWaveComponents) {
                        WaveComps = ScreenWaveSurface.GetJonswapSpectrumHeightFromHs(Name, Hs, Tp, Gamma, ISeed, NoOfWaveComponents, QualificationType,
                                                                    TargetWaveHeight, WaveHeightTolRatio, TimeInterval,
                                                                     WaveDurtion, TimeMaxOccurs, CrestToHmaxMin, CrestToHmaxMax);

                    } else {
                        return null;
                    }
                };
                return WaveComps;
            } else if (Type == 2) {
                return null;
            } else if (Type == 1) {
                return null;
            } else if (Type == 3) {
                return MDWaveComps;
            }
            return null;
        }

        /// <summary>
        /// Returns false, without drawing anything, when wave load is off, no components exist, the
        /// depth cannot be resolved to a positive value, or gravity is not positive; otherwise it
        /// returns what the drawing returned, false when the wave could not be traced (seen
        /// along its direction). Draw then falls back to a flat water line.
        /// </summary>
        public bool DrawWave(ScreenEntity se, Image image, Graphics g, DrWaveLoad waveLoad, DfWaterData waterData, 
                     double currentTime, Color color, DashStyle ds) {
            if (DbScreen.LoadCaseEditMacro.WaveLoad == 0) return false;
            ArrayList waveComps = GetWaveComponents();
            if (waveComps == null || waveComps.Count == 0) return false;
            

            // Example of the depth fallback: Depth 0, surface elevation 50 and mudline −250 give
            // 300; the same rule is in GetWaterDepth.
            double wlev = waterData.GetWaterSurfaceFullElevation();
            double depth = Depth;
            if (depth <= 0) {
                depth = wlev - waterData.MudLineZElev;
            }
            if (depth <= 0) return false;

            double gravity = waterData.Gravity;
            if (gravity <= 0) return false;
            // Type 3 components are multi-directional and go to the MD path; every other type is
            // cast to the one-directional IrregWaveComponent there.
            if (Type == 3) {
                return DrawIrregularWaveMD(waveComps, image, g, waveLoad, waterData,
               currentTime, color, ds, depth, wlev, gravity);
            } else {
                return DrawIrregularWave(waveComps, image, g, waveLoad, waterData,
                   currentTime, color, ds, depth, wlev, gravity);
            }
        }


        /// <summary>
        /// Solves an Airy wave number for each component at its scaled height, then sets the
        /// spatial step to one twentieth of the shortest wavelength; wavelengths 200 and 350 give a
        /// step of 10. A non-converging component returns false before anything is drawn. It then
        /// prepares the optional regular-wave blend and draws two lines through the origin, along
        /// Direction and along its perpendicular (−Y, X), reporting success only if both drew.
        /// </summary>
        private bool DrawIrregularWaveMD(ArrayList waveComps, Image image, Graphics g, DrWaveLoad waveLoad, DfWaterData waterData,
            double currentTime, Color color, DashStyle ds, double depth, double wlev, double gravity) {
            double waveNumber, waveLength;
            double minLength = 100000;
            ArrayList waveNumbers = new ArrayList();

            for (int i = 0; i < waveComps.Count; i++) {
                IrregMultiDirWaveComp wc = (IrregMultiDirWaveComp)waveComps[i];
                double height = wc.Height * WaveHeightScaleFactor;
                if (!RegularWaveUtil.ComputeAiryWave(Tolerance, Iterations, height, wc.Period, depth, gravity,
                    out waveNumber, out waveLength))
                    return false;
                waveNumbers.Add(waveNumber);
                if (waveLength < minLength) minLength = waveLength;;
            }
            double dd = minLength / 20;

            // rampFactor is the load ramp at this time and goes to the regular wave unchanged;
            // rampingFactor also carries WaveHeightScaleFactor and is applied to the irregular
            // surface only.
            double rampFactor = waveLoad.GetRampFactor(currentTime);
            double rampingFactor = rampFactor * WaveHeightScaleFactor;

            // Blending needs a regular wave and a positive crest time; if SetWaveProperties fails,
            // the draw continues with the irregular surface alone.
            bool isRegWave = RegWave != null && RegWaveCrestTime > 0;
            double offset1 = 0;
            double rampFactor1 = 0;
            double waveNumber1 = 0;
            double velocity1 = 0;

            double[] stokesCoef = null;
            double[] X = null;
            double[] THETA = null;
            double[] ETA = null;
            double waveStart = 0;
            double waveOveralStart = 0;
            if (isRegWave) {
                stokesCoef = new double[5];
                double[] dataStokes = new double[5];
                X = new double[RegWave.Norder + 2];
                THETA = new double[RegWave.Nthts];
                ETA = new double[RegWave.Nthts];
                if (RegWave.SetWaveProperties(stokesCoef, dataStokes, out waveNumber1, out rampFactor1,
                    out offset1, wlev, depth, X, THETA, ETA, gravity, out waveOveralStart)) {
                    //calculate left edge that wave starting to generate from undisplaced position.
                    velocity1 = Math.PI * 2 / (RegWave.Period * waveNumber1);
                    // velocity1 is the phase speed 2π / (T·k), which equals wavelength over
                    // period; period 10 and wave number 0.0314 give about 20. waveStart moves the
                    // regular wave's start back by that speed times the current time.
                    waveStart = RegWave.WaveStart - velocity1 * currentTime; //left start time

                } else {
                    isRegWave = false;
                }
            }

            // Both calls share every input except the horizontal direction, so the second line
            // shows the multi-directional surface across the sea's main direction.
            bool success = DrawIrregularWaveMD1(waveComps, image, g, currentTime, color, ds, depth, wlev, 
                waveNumbers, dd, 
                stokesCoef, X, THETA, ETA, rampingFactor, waveStart, waveNumber1, rampFactor,
                        isRegWave, velocity1, Direction.X, Direction.Y);
            bool success1 = DrawIrregularWaveMD1(waveComps, image, g, currentTime, color, ds, depth, wlev, waveNumbers, dd,
                        stokesCoef, X, THETA, ETA, rampingFactor, waveStart, waveNumber1, rampFactor,
                        isRegWave, velocity1, -Direction.Y, Direction.X);
            return success && success1;
        }

        /// <summary>
        /// Traces the surface along the horizontal direction (dirx, diry) from the origin, first
        /// forward and then backward, each until a point leaves the image horizontally or repeats
        /// the previous pixel. The first two samples use the unrounded screen vector to measure
        /// spacing: under one pixel apart, the step grows by 1 / dx, so dx 0.25 turns a step of 10
        /// into 40; at the same screen x it returns false because the line runs straight into the
        /// view.
        /// </summary>
        private bool DrawIrregularWaveMD1(ArrayList waveComps, Image image, Graphics g, double currentTime, Color color, 
                                    DashStyle ds, double depth, double wlev,
            ArrayList waveNumbers, double dd,
            double[] stokesCoef, double[] X, double[] THETA, double[] ETA, double rampFactor, double offset1, double waveNumber1, double rampFactor1, 
            bool isRegWave, double velocity1,
            double dirx, double diry) 
        {
            double distance = 0;
            com.solvetix.Objects.Double2D coord0 = new com.solvetix.Objects.Double2D(dirx * distance, diry * distance);
            Double2D windowPt = GetWaveSurface2DVectorWithGroundMotionMD(waveComps, coord0, waveNumbers, currentTime, wlev,
                rampFactor, offset1, stokesCoef, waveNumber1, rampFactor1, depth, X, THETA, ETA,
                isRegWave, velocity1);
            distance += dd;
            coord0.Set(dirx * distance, diry * distance);
            Double2D windowPt1 = GetWaveSurface2DVectorWithGroundMotionMD(waveComps, coord0, waveNumbers, currentTime, wlev,
                rampFactor, offset1, stokesCoef, waveNumber1, rampFactor1, depth, X, THETA, ETA,
                isRegWave, velocity1);


            double dx = Math.Abs(windowPt.X - windowPt1.X);
            if (dx < 1) {
                if (dx > 0) {
                    distance -= dd;
                    dd = dd / dx;
                    distance += dd;
                    coord0.Set(dirx * distance, diry * distance);
                    windowPt1 = GetWaveSurface2DVectorWithGroundMotionMD(waveComps, coord0, waveNumbers, currentTime, wlev,
                        rampFactor, offset1, stokesCoef, waveNumber1, rampFactor1, depth, X, THETA, ETA,
                        isRegWave, velocity1);
                } else {
                    return false;
                }
            }

            Point pt0 = new Point((int)windowPt.X, (int)windowPt.Y);
            Point ptLast = pt0;
            Point ptFast = new Point((int)windowPt1.X, (int)windowPt1.Y);
            Pen p = new Pen(color, 1);
            p.DashStyle = ds;
            // The X > 0 test also stops at x = 0, and the repeated-pixel test stops a trace that
            // is no longer moving on screen.
            while (ptFast.X > 0 && ptFast.X < image.Size.Width) {
                if (ptLast.X == ptFast.X && ptLast.Y == ptFast.Y) break;
                g.DrawLine(p, ptLast, ptFast);
                ptLast = ptFast;
                distance += dd;
                coord0.Set(dirx * distance, diry * distance);
                ptFast = GetWaveSurface2DWithoutGroundMotionMD(waveComps, coord0, waveNumbers, currentTime, wlev,
                          rampFactor, offset1, stokesCoef, waveNumber1, rampFactor1, depth, X, THETA, ETA,
                        isRegWave, velocity1);
            }

            // The backward trace restarts at the origin pixel pt0 and uses the same, possibly
            // enlarged, step as the forward trace.
            distance = 0;
            ptLast = pt0;
            distance -= dd;
            coord0.Set(dirx * distance, diry * distance);
            ptFast = GetWaveSurface2DWithoutGroundMotionMD(waveComps, coord0, waveNumbers, currentTime, wlev,
                                rampFactor, offset1, stokesCoef, waveNumber1, rampFactor1, depth, X, THETA, ETA,
                        isRegWave, velocity1);

            while (ptFast.X > 0 && ptFast.X < image.Size.Width) {
                if (ptLast.X == ptFast.X && ptLast.Y == ptFast.Y) break;
                g.DrawLine(p, ptLast, ptFast);
                ptLast = ptFast;
                distance -= dd;
                coord0.Set(dirx * distance, diry * distance);
                ptFast = GetWaveSurface2DWithoutGroundMotionMD(waveComps, coord0, waveNumbers, currentTime, wlev,
                          rampFactor, offset1, stokesCoef, waveNumber1, rampFactor1, depth, X, THETA, ETA,
                        isRegWave, velocity1);
            }

            p.Dispose();
            return true;
        }



        /// <summary>
        /// Fills the caller's lists with one wave number and wavelength per component, solved at
        /// the scaled height and at GetWaterDepth, and reports the shortest wavelength through
        /// minLength. On the first non-converging component it returns false, with the lists
        /// holding only earlier entries and minLength the shortest so far. Components must be
        /// IrregWaveComponent, or the cast throws.
        /// </summary>
        public bool SetIrregularWaveParameters(ArrayList waveComps, DrWaveLoad waveLoad, DfWaterData waterData,
            double wlev, double gravity,
            ArrayList waveNumbers, ArrayList waveLengths, out double minLength) {
            double waveNumber, waveLength;
            minLength = 100000;

            for (int i = 0; i < waveComps.Count; i++) {
                IrregWaveComponent wc = (IrregWaveComponent)waveComps[i];
                double height = wc.Height * WaveHeightScaleFactor;
                if (!RegularWaveUtil.ComputeAiryWave(Tolerance, Iterations, height, wc.Period, GetWaterDepth(waterData), gravity,
                    out waveNumber, out waveLength))
                    return false;
                waveNumbers.Add(waveNumber);
                waveLengths.Add(waveLength);
                if (waveLength < minLength) minLength = waveLength; ;
            }
            return true;
        }

        /// <summary>
        /// Hyperbolic sine from one exponential: sinh(x) = (e^x − 1/e^x) / 2; x = 1 gives (2.718 −
        /// 0.368) / 2 ≈ 1.175.
        /// </summary>
        public static double SSINH(double X) {
            double XX = Math.Exp(X);
            double YY = 1.0 / XX;
            return (XX - YY) / 2;
        }

        /// <summary>
        /// Sums linear-theory particle velocity and acceleration at point COR over all components,
        /// filling only the X and Z parts, and returns both in one Double6D.
        /// </summary>
        public static Double6D GetIrrWaveVelAcc(ArrayList irrWaveComps
                                   ,ArrayList irrWaveLengths, ArrayList irrWaveNumbers
            //iy,X1,X2,X3,T,er,X
                                   , double currentTime        //T
                                   , double[] COR              //X
                                   , double wlev               //iy
                                   , double depth             //iy
                                   , int stretch               //er,x
                                   , double gravity            //XNU
                                   , double WYY                //WYY
            ) {
            // IrrWaveComps only needs wave height and period values.

            double zz = wlev - COR[2];
            // zz is first the depth of the point below the level wlev and then its height above
            // the seabed; depth 100, wlev 0 and COR[2] −30 give 30, then 70.
            zz = depth - zz;
            // With stretch 1, that height is scaled by depth / (WYY + depth); height 90, depth 100
            // and WYY 10 give 81.8.
            if (stretch == 1) {
                zz = zz * depth / (WYY + depth); //stretch correction factor
            }
            Double6D velAcc = new Double6D();
            double pi2 = 2 * Math.PI;
            Double3D velVec = new Double3D();
            Double3D accVec = new Double3D();
            for (int i = 0; i < irrWaveComps.Count; i++) {
                IrregWaveComponent iwc = (IrregWaveComponent)irrWaveComps[i];
                double wn = (double)irrWaveNumbers[i];
                double zwght = wn * zz;
                double dwght = wn * depth;
                double cn = 0, csn = 0;
                // Above k·d = 100 both depth factors use exp(k(z − d)) rather than forming sinh of
                // a very large argument; below it each factor is a SINCOH output divided by
                // sinh(k·d).
                if (dwght > 100.0) {
                    cn = Math.Exp(zwght - dwght);
                    csn = cn; //Normal formula for deep water.
                } else {
                    double TH = 0, HT = 0;
                    RegularWaveUtil.SINCOH(out TH, out HT, zwght);
                    double SZ = SSINH(dwght);
                    cn = HT / SZ;   //formula for vert vel depth factor
                    csn = TH / SZ;  //formula for horiz vel depth factor
                }
                // For each component: ω = 2π / T, phase argument k·x − ωt − phase, velocity
                // amplitude AK = (H/2)·ω and acceleration amplitude BK = AK·ω. Period 10 and
                // height 4 give ω 0.628, AK 1.257 and BK 0.790. Only COR[0] enters the phase
                // argument.
                double ww = pi2 / iwc.Period;
                double phase = iwc.GetPhaseAngleInRad();
                double arg = wn * COR[0] - ww * currentTime - phase;
                double sk = Math.Sin(arg);
                double ck = Math.Cos(arg);
                double AK = iwc.Height / 2 * ww;
                velVec.X += AK * cn * ck;
                velVec.Z += AK * csn * sk;
                double BK = AK * ww;
                accVec.X += BK * cn * sk;
                accVec.Z -= BK * csn * ck;
            }
            return new Double6D(velVec, accVec);
        }

        /// <summary>
        /// Same Airy solve, step choice and regular-wave preparation as the MD path, but traces a
        /// single line along Direction with distance as a scalar. Here rampingFactor scales the
        /// irregular heights and rampFactor the regular wave, in the order the surface methods
        /// expect.
        /// </summary>
        private bool DrawIrregularWave(ArrayList waveComps, Image image, Graphics g, DrWaveLoad waveLoad, DfWaterData waterData,
            double currentTime, Color color, DashStyle ds, double depth, double wlev, double gravity) {
            double waveNumber, waveLength;
            double minLength = 100000;
            ArrayList waveNumbers = new ArrayList();

            for (int i = 0; i < waveComps.Count; i++) {
                IrregWaveComponent wc = (IrregWaveComponent)waveComps[i];
                double height = wc.Height * WaveHeightScaleFactor;
                if (!RegularWaveUtil.ComputeAiryWave(Tolerance, Iterations, height, wc.Period, depth, gravity,
                    out waveNumber, out waveLength))
                    return false;
                waveNumbers.Add(waveNumber);
                if (waveLength < minLength) minLength = waveLength;;
            }
            double dd = minLength / 20;
            double distance = 0;

            double rampFactor = waveLoad.GetRampFactor(currentTime);
            double rampingFactor = rampFactor * WaveHeightScaleFactor;

            bool isRegWave = RegWave != null && RegWaveCrestTime > 0;
            double offset1 = 0;
            double rampFactor1 = 0;
            double waveNumber1 = 0;
            double velocity1 = 0;

            double[] stokesCoef = null;
            double[] X = null;
            double[] THETA = null;
            double[] ETA = null;
            double waveStart = 0;
            double waveOveralStart = 0;
            if (isRegWave) {
                stokesCoef = new double[5];
                double[] dataStokes = new double[5];
                X = new double[RegWave.Norder + 2];
                THETA = new double[RegWave.Nthts];
                ETA = new double[RegWave.Nthts];
                if (RegWave.SetWaveProperties(stokesCoef, dataStokes, out waveNumber1, out rampFactor1,
                    out offset1, wlev, depth, X, THETA, ETA, gravity, out waveOveralStart)) {
                    //calculate left edge that wave starting to generate from undisplaced position.
                    velocity1 = Math.PI * 2 / (RegWave.Period * waveNumber1);
                    waveStart = RegWave.WaveStart - velocity1 * currentTime; //left start time

                } else {
                    isRegWave = false;
                }
            }

            // The first two samples use the unrounded screen vector, so the spacing check sees
            // sub-pixel differences that integer points would round away.
            Double2D windowPt = GetWaveSurface2DVectorWithGroundMotion(waveComps, distance, waveNumbers, currentTime, wlev,
                rampingFactor, waveStart, stokesCoef, waveNumber1, rampFactor, depth, X, THETA, ETA,
                isRegWave, velocity1);
            distance += dd;
            Double2D windowPt1 = GetWaveSurface2DVectorWithGroundMotion(waveComps, distance, waveNumbers, currentTime, wlev,
                rampingFactor, waveStart, stokesCoef, waveNumber1, rampFactor, depth, X, THETA, ETA,
                isRegWave, velocity1);
            double dx = Math.Abs(windowPt.X - windowPt1.X);
            if (dx < 1) {
                if (dx > 0) {
                    distance -= dd;
                    // Dividing by dx stretches the step so consecutive samples land about one
                    // pixel apart; dx 0.5 doubles it. A dx of zero returns false, and Draw then
                    // falls back to a flat line.
                    dd = dd / dx;
                    distance += dd;
                    windowPt1 = GetWaveSurface2DVectorWithGroundMotion(waveComps, distance, waveNumbers, currentTime, wlev,
                        rampingFactor, waveStart, stokesCoef, waveNumber1, rampFactor, depth, X, THETA, ETA,
                        isRegWave, velocity1);
                } else {
                    return false;
                }
            }

            Point pt0 = new Point((int)windowPt.X, (int)windowPt.Y);
            Point ptLast = pt0;
            Point ptFast = new Point((int)windowPt1.X, (int)windowPt1.Y);
            Pen p = new Pen(color, 1);
            p.DashStyle = ds;
            while (ptFast.X > 0 && ptFast.X < image.Size.Width) {
                if( ptLast.X == ptFast.X && ptLast.Y == ptFast.Y) break;
                g.DrawLine(p, ptLast, ptFast);
                ptLast = ptFast;
                distance += dd;
                ptFast = GetWaveSurface2DWithoutGroundMotion(waveComps, distance, waveNumbers, currentTime, wlev,
                          rampingFactor, waveStart, stokesCoef, waveNumber1, rampFactor, depth, X, THETA, ETA,
                        isRegWave, velocity1);
            }

            distance = 0;
            ptLast = pt0;
            distance -= dd;
            ptFast = GetWaveSurface2DWithoutGroundMotion(waveComps, distance, waveNumbers, currentTime, wlev,
                                rampingFactor, waveStart, stokesCoef, waveNumber1, rampFactor, depth, X, THETA, ETA,
                        isRegWave, velocity1);

            while (ptFast.X > 0 && ptFast.X < image.Size.Width) {
                if (ptLast.X == ptFast.X && ptLast.Y == ptFast.Y) break;
                g.DrawLine(p, ptLast, ptFast);
                ptLast = ptFast;
                distance -= dd;
                ptFast = GetWaveSurface2DWithoutGroundMotion(waveComps, distance, waveNumbers, currentTime, wlev,
                          rampingFactor, waveStart, stokesCoef, waveNumber1, rampFactor, depth, X, THETA, ETA,
                        isRegWave, velocity1);
            }

            p.Dispose();
            return true;
        }

        /// <summary>
        /// Truncates the vector from GetWaveSurface2DVectorWithGroundMotionMD to whole pixels; the
        /// int cast drops fractions toward zero, so −0.7 becomes 0.
        /// </summary>
        public Point GetWaveSurface2DWithoutGroundMotionMD(ArrayList waveComps, Double2D coordinate,
                            ArrayList waveNumbers, double time, double wlev, double rampFactor,
                            double offset1, double[] stokesCoef, double waveNumber1, double rampFactor1, double depth,
                            double[] X, double[] THETA, double[] ETA,
                            bool isRegWave, double velocity1
            ) {
            Double2D vector2D = GetWaveSurface2DVectorWithGroundMotionMD(waveComps, coordinate, waveNumbers, time, wlev,
                rampFactor, offset1, stokesCoef, waveNumber1, rampFactor1, depth, X, THETA, ETA,
                isRegWave, velocity1);
            return new Point((int)vector2D.X, (int)vector2D.Y);
        }

        /// <summary>
        /// Scalar-distance counterpart of the MD method above, with the same truncation to pixels.
        /// </summary>
        public Point GetWaveSurface2DWithoutGroundMotion(ArrayList waveComps, double distance,
                    ArrayList waveNumbers, double time, double wlev, double rampFactor, 
                    double offset1, double[] stokesCoef, double waveNumber1, double rampFactor1, double depth, 
                    double[] X, double[] THETA, double[] ETA,
                    bool isRegWave, double velocity1
            ) {
            Double2D vector2D = GetWaveSurface2DVectorWithGroundMotion(waveComps, distance, waveNumbers, time, wlev,
                rampFactor, offset1, stokesCoef, waveNumber1, rampFactor1, depth, X, THETA, ETA,
                isRegWave, velocity1);
            return new Point((int)vector2D.X, (int)vector2D.Y);
        }

        /// <summary>
        /// Plain irregular surface with no regular-wave blend and no ground motion, truncated to
        /// pixels.
        /// </summary>
        public Point GetWaveSurface2D(ArrayList waveComps, double distance, ArrayList waveNumbers, double time, double wlev, double rampFactor) {
            Double2D vector2D = GetWaveSurface2DVector(waveComps, distance, waveNumbers, time, wlev, rampFactor);
            return new Point((int)vector2D.X, (int)vector2D.Y);
        }

        /// <summary>
        /// Blends the irregular and regular surfaces by a weight haf. The point's distance along
        /// Direction is the dot product with the horizontal coordinate. xx is |(offset1 + distance)
        /// / velocity1 + RegWaveCrestTime − time| in regular-wave periods. xx ≤ 0.5 gives haf 1
        /// (regular only), xx ≥ 0.75 gives 0 (irregular only), and between them haf = 3 − 4·xx
        /// falls linearly: xx 0.6 gives 0.6, so 0.6 regular plus 0.4 irregular.
        /// </summary>
        public Double2D GetWaveSurface2DVectorWithGroundMotionMD(ArrayList waveComps, Double2D coordinate, ArrayList waveNumbers, double time, double wlev, double rampFactor,
            double offset1, double[] stokesCoef, double waveNumber1, double rampFactor1, double depth,
                double[] X, double[] THETA, double[] ETA,
                bool isRegWave, double velocity1) {
            double haf = 0;
            double distance = Direction.X * coordinate.X + Direction.Y * coordinate.Y;
            if (isRegWave) {
                double xx = Math.Abs(((offset1 + distance) / velocity1 + RegWaveCrestTime - time) / RegWave.Period);
                if (xx >= 0.75) {
                    haf = 0.0;
                } else if (xx > 0.5) {
                    haf = 3 - xx / 0.25;
                } else {
                    haf = 1.0;
                }
            }
            Double3D vector = null;
            // Each surface is computed only when its weight is nonzero, and with blending off haf
            // stays 0, which is what lets RegWave be null in that case.
            if (haf < 1) {
                vector = GetWaveSurfaceMD(waveComps, coordinate, waveNumbers, time, wlev, rampFactor);
            }
            if (haf > 0) {
                Double3D vector1 = RegWave.GetWaveSurface(distance, offset1, stokesCoef, waveNumber1, wlev,
                    rampFactor1, depth, X, THETA, ETA);
                if (vector == null) {
                    vector = vector1;
                } else {
                    vector = vector1 * haf + vector * (1 - haf);
                }
            }

            // When the ground displacement display is amplified, the current ground displacements
            // times the amplification factors shift the 3D point before it is projected to the
            // screen.
            if (DbScreen.IsCurrentGroundDisplacementsAmplified()) {
                vector += DbScreen.CurrentGroundDisplacements * DbScreen.GetGmAmplicationFactors();
            }
            return DbScreen.DxDraw1.Get2DVector(vector);
        }

        /// <summary>
        /// Scalar-distance form of the MD blend, with the same haf rule; the irregular surface
        /// comes from GetWaveSurface along Direction.
        /// </summary>
        public Double2D GetWaveSurface2DVectorWithGroundMotion(ArrayList waveComps, double distance, ArrayList waveNumbers, double time, 
                double wlev, double rampFactor, double offset1, double[] stokesCoef, double waveNumber1, double rampFactor1, double depth, 
                double[] X, double[] THETA, double[] ETA,
                bool isRegWave, double velocity1) {
            double haf = 0;
            if (isRegWave) {
                double xx = Math.Abs(((offset1 + distance) / velocity1 + RegWaveCrestTime - time) / RegWave.Period);
                if (xx >= 0.75) {
                    haf = 0.0;
                } else if( xx > 0.5) {
                    haf = 3 - xx/0.25;
                } else {
                    haf = 1.0;
                }
            }
            Double3D vector = null;
            if (haf < 1) {
                vector = GetWaveSurface(waveComps, distance, waveNumbers, time, wlev, rampFactor);
            }
            if (haf > 0) {
                Double3D vector1 = RegWave.GetWaveSurface(distance, offset1, stokesCoef, waveNumber1, wlev, 
                    rampFactor1, depth, X, THETA, ETA);
                if( vector == null ) {
                    vector = vector1;
                } else {
                    vector = vector1 * haf + vector * (1 - haf); 
                }
            }

            if (DbScreen.IsCurrentGroundDisplacementsAmplified()) {
                vector += DbScreen.CurrentGroundDisplacements * DbScreen.GetGmAmplicationFactors();
            }
            return DbScreen.DxDraw1.Get2DVector(vector);
        }

        public Double2D GetWaveSurface2DVector(ArrayList waveComps, double distance, ArrayList waveNumbers, double time, double wlev, double rampFactor) {
            Double3D vector = GetWaveSurface(waveComps, distance, waveNumbers, time, wlev, rampFactor);
            return DbScreen.DxDraw1.Get2DVector(vector);
        }

        /// <summary>
        /// Uses the stored WaveComps rather than a list argument, and returns the still level plus
        /// the ramped free-surface height.
        /// </summary>
        public double GetWaveSurfaceElev(double distance, ArrayList waveNumbers, double time, double wlev, double rampFactor) {
            return wlev + ScreenWaveSurface.GetFreeSurfaceHeight(WaveComps, distance, waveNumbers, time) * rampFactor;
        }
        /// <summary>
        /// Horizontal position is distance times Direction, so distance 10 with direction (0.6,
        /// 0.8) gives (6, 8). Height is wlev plus the summed free-surface height times rampFactor.
        /// </summary>
        private Double3D GetWaveSurface(ArrayList waveComps, double distance, ArrayList waveNumbers, double time, double wlev, double rampFactor) {
            return new Double3D() {
                Z = wlev + ScreenWaveSurface.GetFreeSurfaceHeight(waveComps, distance, waveNumbers, time) * rampFactor,
                X = distance * Direction.X,
                Y = distance * Direction.Y
            };
        }

        /// <summary>
        /// Keeps the 2D coordinate as given and passes Direction to the multi-directional height
        /// sum along with it.
        /// </summary>
        private Double3D GetWaveSurfaceMD(ArrayList waveComps, Double2D coordinate, ArrayList waveNumbers, double time, double wlev, double rampFactor) {
            return new Double3D() {
                Z = wlev + ScreenWaveSurface.GetFreeSurfaceHeightMD(waveComps, coordinate, waveNumbers, time, 
                    Direction.X, Direction.Y) * rampFactor,
                X = coordinate.X,
                Y = coordinate.Y
            };
        }

        /// <summary>
        /// Delegates to IsShownOnScreen, so full and partial visibility use the same single-point
        /// test.
        /// </summary>
        public bool IsFullyShownOnScreen(ScreenEntity se, int x0, int x1, int y0, int y1) {
            return IsShownOnScreen(se, x0, x1, y0, y1);
        }

        /// <summary>
        /// Tests only the point (0, 0, full water surface elevation) of the current load case
        /// against the drawing limits.
        /// </summary>
        public bool IsShownOnScreen(ScreenEntity se, int x0, int x1, int y0, int y1) {
            Double3D vec = new Double3D() {
                Z = DbScreen.LoadCaseWaterData.GetWaterSurfaceFullElevation(),
                X = 0,
                Y = 0
            };
            return DbScreen.IsInsideDrawingLimits(vec, x0, x1, y0, y1);
        }

        /// <summary>
        /// Proximity for picking is measured against the water surface elevation of the current
        /// load case.
        /// </summary>
        public bool IsInsideProximity(ScreenEntity se, Point p, int x0, int x1, int y0, int y1) {
            return DbScreen.IsInsideProximity(
                DbScreen.LoadCaseWaterData.GetWaterSurfaceFullElevation(), se, p, x0, x1, y0, y1);
        }

        #endregion


        /// <summary>
        /// Returns Depth if it is positive, otherwise full water surface elevation minus mudline
        /// elevation. The result can still be zero or less, and callers check for that.
        /// </summary>
        public double GetWaterDepth(DfWaterData waterData) {
            double depth = Depth;
            if (depth <= 0) {
                depth = waterData.GetWaterSurfaceFullElevation() - waterData.MudLineZElev;
            }
            return depth;
        }

        /// <summary>
        /// Samples the free-surface height at one horizontal distance over a time window, with
        /// WaveHeightScaleFactor applied but without the still level or the load ramp. Missing
        /// components, a non-positive depth or a non-converging Airy solve each show a message box
        /// and return null.
        /// </summary>
        public ArrayList GetWaveProfilesNoTime(DfWaterData WaterData, double waveprofstart, double waveprofstop,
                                                          double waveproftstep, double distance) {
            double gravity = WaterData.GetGravity();
            ArrayList list = GenerateAndGetWaveComponents(gravity);
            if (list == null || list.Count == 0) {
                MessageBox.Show("No wave component is specified.");
                return null;
            }
            // The sample count includes both ends. For example, start 0, stop 10 and step 0.5 give
            // 21 samples; 1e-9 of a step keeps the last sample that rounding leaves just short.
            // A record with one sample or fewer returns null, so callers always get at least two
            // points or null.
            int size = (int)((waveprofstop - waveprofstart) / waveproftstep + 1e-9) + 1;
            if (size <= 1) return null;

            double wlev = WaterData.GetWaterSurfaceFullElevation();
            double depth = GetWaterDepth(WaterData);
            if (depth <= 0) {
                MessageBox.Show("Water depth cannot be negative.", "Data Error");
                return null;
            }

            double waveNumber, waveLength;
            ArrayList list2 = new ArrayList();
            for (int i = 0; i < list.Count; i++) {
                // The cast takes one-directional components. With Type 3,
                // GenerateAndGetWaveComponents returns MDWaveComps, whose own directions the
                // profile along the sea's direction leaves out.
                IrregWaveComponent wc = (IrregWaveComponent)list[i];
                double height = wc.Height * WaveHeightScaleFactor;
                if (!RegularWaveUtil.ComputeAiryWave(Tolerance, Iterations, height, wc.Period, depth, gravity,
                    out waveNumber, out waveLength)) {
                    MessageBox.Show("Calculation for wave properties does not converge..\r\n" +
                    "Please verify these parameters:\r\n   Wave Period = " + wc.Period + 
                    "\r\n   Wave Height = " + ObjectUtil.ToDisplayStringShort(height) +
                    " Ft\r\n   Water Depth = " + ObjectUtil.ToDisplayStringShort(depth) +
                    " Ft\r\n   Tolerance =" + Tolerance + "\r\n   # of Iterations = " + Iterations,
                    "Data Error");
                    return null;
                }
                list2.Add(waveNumber);
            }
            ArrayList list1 = new ArrayList();

            double time = waveprofstart;

            // time advances by repeated addition; GetWaveProfiles and the peak search rebuild
            // times the same way, so their times match these samples.
            for (int i = 0; i < size; i++) {
                double d = ScreenWaveSurface.GetFreeSurfaceHeight(list, distance, list2, time) * WaveHeightScaleFactor;
                list1.Add(d);
                time += waveproftstep;
            }
            return list1;
        }

        /// <summary>
        /// Pairs each sample with its time as Double2D (t, height); any failure yields an empty
        /// list rather than null.
        /// </summary>
        public ArrayList GetWaveProfiles(DfWaterData WaterData, double waveprofstart, double waveprofstop,
                                                          double waveproftstep, double distance) {
            ArrayList list = GetWaveProfilesNoTime(WaterData, waveprofstart, waveprofstop, waveproftstep, distance);
            ArrayList list1 = new ArrayList();
            if (list != null) {
                double t = waveprofstart;
                foreach (double d in list) {
                    Double2D d2d = new Double2D(t, d);
                    list1.Add(d2d);
                    t += waveproftstep;
                }
            }
            return list1;
        }

        /// <summary>
        /// Scans once: A and B take the highest sample and its time, and C and D the lowest sample
        /// and its time. Strict comparisons keep the earliest time on ties. Comparisons start from
        /// the new Double4D's initial values, which are also what comes back when sampling fails.
        /// </summary>
        public Double4D GetWaveMaximumAndMinimum(DfWaterData WaterData, double waveprofstart, double waveprofstop,
                                          double waveproftstep, double distance) {
            Double4D d = new Double4D();
            ArrayList list = GetWaveProfilesNoTime(WaterData, waveprofstart, waveprofstop, waveproftstep, distance);
            if (list == null) return d;
            double t = waveprofstart;
            foreach (double d0 in list) {
                if (d0 > d.A) {
                    d.A = d0;
                    d.B = t;
                }

                if (d0 < d.C) {
                    d.C = d0;
                    d.D = t;
                }
                t += waveproftstep;
            }
            return d;
        }

        /// <summary>
        /// Takes the highest sample (earliest on ties) as the crest in Data[0] and Data[1], then
        /// walks outward one sample at a time to the trough before it (Data[2], Data[3]) and after
        /// it (Data[4], Data[5]), each side extending while values strictly fall. With start 0,
        /// step 1 and samples 1, 3, 2, 0, 1: crest 3 at t 1, left trough 1 at t 0, right trough 0
        /// at t 3, where the walk stops because the next value, 1, rises.
        /// </summary>
        public Double6D GetWavePeakNeighours(DfWaterData WaterData, double waveprofstart, double waveprofstop,
                                  double waveproftstep, double distance) {
            Double6D rvz = new Double6D();

            ArrayList waveList = GetWaveProfilesNoTime(WaterData, waveprofstart, waveprofstop, waveproftstep, distance);
            int size = waveList == null? 0 : waveList.Count;
            if (size == 0) return rvz;

            double t = waveprofstart; //largest crest time
            int nn = 0;
            int j = 0;
            foreach (double d in waveList) {
                if (d > rvz.Data[0]) {
                    rvz.Data[0] = d;
                    rvz.Data[1] = t;
                    nn = j;
                }
                j++;
                t += waveproftstep;
            }
            //Initialize potential trough times to be crest values in case 
            //the second crest does exist.
            rvz.Data[2] = rvz.Data[0];
            rvz.Data[3] = rvz.Data[1];
            rvz.Data[4] = rvz.Data[0];
            rvz.Data[5] = rvz.Data[1];

            j = nn;

            double wyy = 0;
            double wzz = 0;
            int t1c = 0;
            int t2c = 0;
            // cont1 and cont2 record whether each side is still falling; j in the loop is the
            // offset from the crest index.
            bool cont1 = true, cont2 = true;
            // The walk goes on until both sides have turned or both ends of the record are reached.
            for (j = 1; j < size; j ++ ) {
                t1c = nn - j;
                t2c = nn + j;
                if( t1c >= 0) {
                    wyy = (double)waveList[t1c];
                    if( wyy > rvz.Data[2] ) {
                        // On the left, a rising or equal sample ends that side.
                        cont1 =false;
                    } else if( cont1 && wyy < rvz.Data[2] ) {
                        rvz.Data[2] = wyy;
                        // Trough time is derived from the crest time and the offset count, not
                        // from a running time.
                        rvz.Data[3] = rvz.Data[1] - j * waveproftstep; ;
                    } else {
                        cont1 = false;
                    }
                }
                if (t2c < size) {
                    wzz = (double)waveList[t2c];
                    // On the right, a rising sample ends that side; an equal one is passed over
                    // without moving the trough.
                    if (wzz > rvz.Data[4]) {
                        cont2 = false;
                    } else if (cont2 && wzz < rvz.Data[4]) {
                        rvz.Data[4] = wzz;
                        rvz.Data[5] = rvz.Data[1] + j * waveproftstep; ;
                    }
                }
                if (!cont1 && !cont2) break;
            }

            return rvz;
        }



        /// <summary>
        /// Refines the crest and both troughs found on the sampled grid. It rebuilds components and
        /// wave numbers as GetWaveProfilesNoTime does, then searches the unscaled surface, dividing
        /// stored heights by WaveHeightScaleFactor before the search and multiplying afterwards.
        /// With factor 2, a sampled crest of 6 starts the search at 3, and a refined 3.02 is stored
        /// as 6.04. Failures show a message box and leave results unchanged.
        /// </summary>
        public void SetExactValues(DfWaterData WaterData, double distance, Double6D results, double waveproftstep) {
            double gravity = WaterData.Gravity;
            ArrayList list = GenerateAndGetWaveComponents(gravity);
            if (list == null || list.Count == 0) {
                MessageBox.Show("No wave component is specified.");
                return;
            }

            double wlev = WaterData.GetWaterSurfaceFullElevation();
            double depth = Depth;
            if (depth <= 0) {
                depth = wlev - WaterData.MudLineZElev;
            }
            if (depth <= 0) {
                MessageBox.Show("Water depth cannot be negative.", "Data Error");
                return;
            }

            double waveNumber, waveLength;
            ArrayList list2 = new ArrayList();
            double waterPeriodMin = 100000; 

            //search for the min wave period
            Double2D result;
            for (int i = 0; i < list.Count; i++) {
                IrregWaveComponent wc = (IrregWaveComponent)list[i];
                if( waterPeriodMin > wc.Period ) {
                    waterPeriodMin = wc.Period;
                }
                double height = wc.Height * WaveHeightScaleFactor;
                if (!RegularWaveUtil.ComputeAiryWave(Tolerance, Iterations, height, wc.Period, depth, gravity,
                    out waveNumber, out waveLength)) {
                    MessageBox.Show("Calculation for wave properties does not converge..\r\n" +
                    "Please verify these parameters:\r\n   Wave Period = " + wc.Period +
                    "\r\n   Wave Height = " + ObjectUtil.ToDisplayStringShort(height) +
                    " Ft\r\n   Water Depth = " + ObjectUtil.ToDisplayStringShort(depth) +
                    " Ft\r\n   Tolerance =" + Tolerance + "\r\n   # of Iterations = " + Iterations,
                    "Data Error");
                    return;
                }
                list2.Add(waveNumber);
            }

            //Solve for the exact crest values
            result = GetExactCrestTimeElev(list, distance, list2, results.Data[1], results.Data[0] / WaveHeightScaleFactor, waveproftstep);
            results.Data[1] = result.X;
            results.Data[0] = result.Y * WaveHeightScaleFactor;

            //Solve for the exact exact troughs 1 values
            result = GetExactTroughTimeElev(list, distance, list2, results.Data[3], results.Data[2] / WaveHeightScaleFactor, waveproftstep);
            results.Data[3] = result.X;
            results.Data[2] = result.Y * WaveHeightScaleFactor;

            //Solve for the exact exact troughs 2 values
            result = GetExactTroughTimeElev(list, distance, list2, results.Data[5], results.Data[4] / WaveHeightScaleFactor, waveproftstep);
            results.Data[5] = result.X;
            results.Data[4] = result.Y * WaveHeightScaleFactor;
        }

        /// <summary>
        /// Calls IsCrestFound until it reports convergence; time, value and step carry over between
        /// calls through ref.
        /// </summary>
        private Double2D GetExactCrestTimeElev(ArrayList waveComps, double distance, ArrayList waveNumbers,
                double crestApproximateTime, double crestValue, double dt) {

            bool isSame = false;
            while (!isSame) {
                isSame = IsCrestFound(waveComps, distance, waveNumbers, ref crestApproximateTime, ref crestValue, ref dt);
            }
            return new Double2D(crestApproximateTime, crestValue);
        }

        /// <summary>
        /// Each call halves dt and probes the earlier side at t − dt. If the probe matches the
        /// current value within TolSearch, a midpoint at t − dt/2 decides: a match ends the search,
        /// and a higher midpoint becomes the estimate with dt halved again. A higher probe becomes
        /// the estimate. Otherwise the later side at t + dt is tried the same way. When no probe is
        /// higher only dt shrinks, so a starting dt of 0.5 probes ±0.25 first, then ±0.125.
        /// </summary>
        private bool IsCrestFound(ArrayList waveComps, double distance, ArrayList waveNumbers,
                                        ref double crestApproximateTime, ref double wyy, ref double dt) {
            dt = dt / 2;
            double d = ScreenWaveSurface.GetFreeSurfaceHeight(waveComps, distance, waveNumbers, crestApproximateTime - dt);
            if (Math.Abs((wyy - d) / (wyy + d)) <= TolSearch) {
                //get the intermediate
                double d1 = ScreenWaveSurface.GetFreeSurfaceHeight(waveComps, distance, waveNumbers, crestApproximateTime - dt / 2);
                if (Math.Abs((wyy - d1) / (wyy + d1)) <= TolSearch) {
                    //equal, returns call values
                    return true;
                } else if (d1 > wyy) {
                    dt = dt / 2;
                    crestApproximateTime = crestApproximateTime - dt;
                    wyy = d1;
                    return false;
                } else {
                    return false;
                }
            } else if (d > wyy) {
                crestApproximateTime = crestApproximateTime - dt;
                wyy = d;
                return false;
            } else {
                double d2 = ScreenWaveSurface.GetFreeSurfaceHeight(waveComps, distance, waveNumbers, crestApproximateTime + dt);
                if (Math.Abs((wyy - d2) / (wyy + d2)) <= TolSearch) {
                    double d1 = ScreenWaveSurface.GetFreeSurfaceHeight(waveComps, distance, waveNumbers, crestApproximateTime + dt / 2);
                    if (Math.Abs((wyy - d1) / (wyy + d1)) <= TolSearch) {
                        return true;
                    } else if (d1 > wyy) {
                        dt = dt / 2;
                        crestApproximateTime = crestApproximateTime + dt;
                        wyy = d1;
                        return false;
                    } else {
                        return false;
                    }
                } else if (d2 > wyy) {
                    crestApproximateTime = crestApproximateTime + dt;
                    wyy = d2;
                    return false;
                } else {
                    return false;
                }
            }
        }


        /// <summary>
        /// Mirror of the crest search with the comparisons reversed, moving toward lower values.
        /// </summary>
        private Double2D GetExactTroughTimeElev(ArrayList waveComps, double distance, ArrayList waveNumbers,
                double troughApproximateTime, double troughValue, double dt) {

            bool isSame = false;
            while (!isSame) {
                isSame = IsTroughFound(waveComps, distance, waveNumbers, ref troughApproximateTime, ref troughValue, ref dt);
            }
            return new Double2D(troughApproximateTime, troughValue);
        }

        /// <summary>
        /// Same probe order as IsCrestFound: earlier side first, then the later side, with a
        /// midpoint check whenever a probe matches within TolSearch; a lower sample replaces the
        /// estimate.
        /// </summary>
        private bool IsTroughFound(ArrayList waveComps, double distance, ArrayList waveNumbers,
            ref double troughApproximateTime, ref double wyy, ref double dt) {
            dt = dt / 2;
            double d = ScreenWaveSurface.GetFreeSurfaceHeight(waveComps, distance, waveNumbers, troughApproximateTime - dt);
            if (Math.Abs((wyy - d) / (wyy + d)) <= TolSearch) {
                //get the intermediate
                double d1 = ScreenWaveSurface.GetFreeSurfaceHeight(waveComps, distance, waveNumbers, troughApproximateTime - dt / 2);
                if (Math.Abs((wyy - d1) / (wyy + d1)) <= TolSearch) {
                    //equal, returns call values
                    return true;
                } else if (d1 < wyy) {
                    dt = dt / 2;
                    troughApproximateTime = troughApproximateTime - dt;
                    wyy = d1;
                    return false;
                } else {
                    return false;
                }
            } else if (d < wyy) {
                troughApproximateTime = troughApproximateTime - dt;
                wyy = d;
                return false;
            } else {
                double d2 = ScreenWaveSurface.GetFreeSurfaceHeight(waveComps, distance, waveNumbers, troughApproximateTime + dt);
                if (Math.Abs((wyy - d2) / (wyy + d2)) <= TolSearch) {
                    double d1 = ScreenWaveSurface.GetFreeSurfaceHeight(waveComps, distance, waveNumbers, troughApproximateTime + dt / 2);
                    if (Math.Abs((wyy - d1) / (wyy + d1)) <= TolSearch) {
                        return true;
                    } else if (d1 < wyy) {
                        dt = dt / 2;
                        troughApproximateTime = troughApproximateTime + dt;
                        wyy = d1;
                        return false;
                    } else {
                        return false;
                    }
                } else if (d2 < wyy) {
                    troughApproximateTime = troughApproximateTime + dt;
                    wyy = d2;
                    return false;
                } else {
                    return false;
                }
            }
        }

        /// <summary>
        /// Fills RegWave from the nonlinear wave, creating it on first use, takes its crest time,
        /// and aligns it with this sea's direction. A positive crest time switches on the
        /// regular-wave blend in both drawing paths.
        /// </summary>
        public void SetRegWave(DrWaveNonlinear WaveNonlin) {
            if (RegWave == null) RegWave = new DrWaveData();
            WaveNonlin.SetParameters(RegWave, false);
            RegWaveCrestTime = WaveNonlin.GetCrestTime();

            RegWave.XDirection = Direction.X;
            RegWave.YDirection = Direction.Y;
            RegWave.ZDirection = Direction.Z;
        }


        /// <summary>
        /// Builds a 6 × 2n matrix for n components, with columns 0 to n−1 for cosine terms and n to
        /// 2n−1 for sine terms. For each of the three times, one row holds cos(ωt) and sin(ωt), and
        /// the next row their time derivatives −ω·sin(ωt) and ω·cos(ωt). Period 10 and t 2.5 give ω
        /// 0.628 and argument π/2, so entries about 0 and 1, then −0.628 and about 0. A null list
        /// gives a 6 × 0 matrix.
        /// </summary>
        public static double[,] GetGMatrixWith6Constrains(ArrayList waveComps, double t1Trough, double t2Crest, double t3Trough) {
            int n = waveComps == null ? 0 : waveComps.Count;
            double[,] g = new double[6, 2*n];
            double pi2 = 2 * Math.PI;
            for (int i = 0; i < n; i++) {
                IrregWaveComponent vc = (IrregWaveComponent)waveComps[i];
                double ww = pi2 / vc.Period;
                double arg = ww * t1Trough;
                int j = i + n;
                g[0, i] = Math.Cos(arg);
                g[0, j] = Math.Sin(arg);
                g[1, i] = -ww * g[0, j];
                g[1, j] = ww * g[0, i];

                arg = ww * t2Crest;
                g[2, i] = Math.Cos(arg);
                g[2, j] = Math.Sin(arg);
                g[3, i] = -ww * g[2, j];
                g[3, j] = ww * g[2, i];

                arg = ww * t3Trough;
                g[4, i] = Math.Cos(arg);
                g[4, j] = Math.Sin(arg);
                g[5, i] = -ww * g[4, j];
                g[5, j] = ww * g[4, i];
            }
            return g;
        }


        #region TargetWaveHeight Force Controlled

//        Calibrating irregular random sea.
//Suppose starting with predefined wave spectrum, then the following scale factor Factor 
//needs to be multiplied to all wave component heights such that the desired highest crest HCrest
//occurs at time tCrest and the highest trough HTrough occurs at time tTrough.
//Once Factors determined, all following formulae applied receptively.

//      Re( Factor * Sum(Amplitudei * Exp(i*wi*tCrest))) = HCrest
//      Re( Factor * Sum(Amplitudei * Exp(i*wi*tTrough))) = HTrough
	

//Derivative equations
//		Re( Factor * Sum(Amplitudei * i*wi*Exp(i*wi*t1Trough)))   = 0
//		Re( Factor * Sum(Amplitudei * i*wi*Exp(i*wi*t2Crest )))   = 0
//		Re( Factor * Sum(Amplitudei * i*wi*Exp(i*wi*t3Trough)))   = 0

//		Im( Factor * Sum(Amplitudei * i*wi*Exp(i*wi*t1Trough)))   = 0
//		Im( Factor * Sum(Amplitudei * i*wi*Exp(i*wi*t2Crest )))   = 0
//		Im( Factor * Sum(Amplitudei * i*wi*Exp(i*wi*t3Trough)))   = 0

//Reformulating 

//		Re (Factor * Sum(Amplitudei * Exp(i*wi*t1Trough))) 		= HTrough
//		Re (Factor * Sum(Amplitudei * i*Exp(i*wi*t1Trough), -wi))	= 0
//		Re (Factor * Sum(Amplitudei * Exp(i*wi*t2Crest ))) 		= HCrest
//		Re (Factor * Sum(Amplitudei * i*Exp(i*wi*t2Crest ), -wi))	= 0
//		Re (Factor * Sum(Amplitudei * Exp(i*wi*t3Trough))) 		= HTrough
//		Re (Factor * Sum(Amplitudei * i*Exp(i*wi*t3Trough), -wi))	= 0

//		Extended to equations for B (Blank wave spectra)

//		Re (Factor * Sum(Amplitudei * Exp(i*wi*t1Trough))) 		= HTrough - Factor*Im(Bi*Exp(i*wi*t1Trough))
//		Re (Factor * Sum(Amplitudei * i*Exp(i*wi*t1Trough), -wi))	= Factor*Im(Bi*wi*Exp(i*wi*t1Trough))
//		Re (Factor * Sum(Amplitudei * Exp(i*wi*t2Crest ))) 		= HCrest - Factor*Im(Bi*Exp(i*wi*t2Crest ))
//		Re (Factor * Sum(Amplitudei * i*Exp(i*wi*t2Crest ), -wi))	= Factor*Im(Bi*wi*Exp(i*wi*t2Crest ))
//		Re (Factor * Sum(Amplitudei * Exp(i*wi*t3Trough))) 		= HTrough - Factor*Im(Bi*Exp(i*wi*t3Trough))
//		Re (Factor * Sum(Amplitudei * i*Exp(i*wi*t3Trough), -wi))	= Factor*Im(Bi*wi*Exp(i*wi*t3Trough))

//		Extended to nonlinear equations for Cd, Cm

//The continuing formulae after uniform water waves applied
        #endregion



        public Double6D GetCrest2TrougsProperties(DfWaterData waterData, double waveprofstart, double waveprofstop, ref double waveproftstep) {
            // Adjusts the time window before the search and passes the adjusted step back through
            // ref. The step is capped at the recommended step, a negative start becomes 0, a stop
            // before the start takes the recommended duration, and more than 100000 steps resets
            // the step so the window spans exactly 100000. A window of 0 to 3600 at 0.01 is 360000
            // steps, so the step becomes 0.036.
            Double2D result = GetRecommendedStepSizeAndDuration(waterData);
            if( waveproftstep > result.X ) {
                waveproftstep = result.X;
            }

            if( waveprofstart < 0 ) waveprofstart = 0;
            if( waveprofstop < waveprofstart ) {
                waveprofstop = result.Y;
            }
            if ((int)((waveprofstop - waveprofstart) / waveproftstep) > 100000) {
                waveproftstep = (waveprofstop - waveprofstart)/100000;
            }
            return GetCrest2TrougsProperties(waterData, waveprofstart, waveprofstop, waveproftstep);
        }

        /// <summary>
        /// Profiles at distance 0, finds the crest and neighbouring troughs on the sampled grid,
        /// then lets SetExactValues refine those six values in the same Double6D.
        /// </summary>
        public Double6D GetCrest2TrougsProperties(DfWaterData waterData, double waveprofstart, double waveprofstop, double waveproftstep) {
            double distance = 0;
            Double6D d6d = null;
            d6d = GetWavePeakNeighours(waterData, waveprofstart, waveprofstop,
                             waveproftstep, distance);
            SetExactValues(waterData, distance, d6d, waveproftstep);
            return d6d;
        }

        /// <summary>
        /// A null waterData means the current load case's water data. The step is one eighth of the
        /// Y value from GetMaxAndMinPeriods, and the duration is the X value times the component
        /// count times 8; X 20, Y 4 and 50 components give a step of 0.5 and a duration of 8000.
        /// </summary>
        public Double2D GetRecommendedStepSizeAndDuration(DfWaterData waterData) {
            if (waterData == null) {
                waterData = DbScreen.LoadCaseWaterData;
            }
            double gravity = waterData.Gravity;
            // If no components can be produced for the current Type, a box says so and the result
            // is that of an empty list: no limit on the step (double.MaxValue / 8) and no duration.
            ArrayList list = GenerateAndGetWaveComponents(gravity);
            if (list == null) {
                MessageBox.Show("No wave component is specified.");
                list = new ArrayList();
            }
            Double2D timeInterval = IrregWaveComponent.GetMaxAndMinPeriods(list);
            return new Double2D(timeInterval.Y / 8, timeInterval.X * list.Count * 8);
        }

        /// <summary>
        /// Hides the base GetAirWave with new, so a call through an IrregularSea reference runs the
        /// base version. Starts from defaults and copies stretch (true only for StretchCode 1),
        /// iteration and tolerance limits, cutoff, depth and direction. Depth is copied as is,
        /// without the mudline fallback of GetWaterDepth.
        /// </summary>
        new public DrWaveData GetAirWave() {
            DrWaveData wog = new DrWaveData();
            wog.SetDefaults();
            wog.Stretch = (StretchCode == 1);
            wog.Iterations = Iterations;
            wog.Tolerance = Tolerance;
            wog.CutoffB = Cutoff;
            wog.Depth = Depth;
            wog.XDirection = Direction.X;
            wog.YDirection = Direction.Y;
            wog.ZDirection = Direction.Z;
            return wog;
        }
    }
}
