using System;
using System.Runtime.InteropServices;
using Bentley.DgnPlatformNET;
using Bentley.MstnPlatformNET;
using Bentley.GeometryNET;
using Bentley.DgnPlatformNET.Elements;
using System.Collections;
using System.Diagnostics;
using System.Collections.Generic;
using Bratenix.Chaos.WebServices.Service.Api;
using System.IO;
using System.Globalization;
using System.Drawing;
using Bentley.ECObjects.Instance;
using Bentley.Internal.MstnPlatformNET;
using Bentley.ECObjects.Schema;
using System.Windows.Forms;

namespace MSCommon64
{
    /// <summary>
    /// Helper class with functions for working with the active design file
    /// </summary>
    public static class DgnHelper
    {
        #region Unit Converters
        [DllImport("ustation.dll", CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        static extern UInt32 mdlView_updateSingle(int viewNumber);

        [DllImport("ustation.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        internal extern static StatusInt mdlModelRef_activateAndDisplay(IntPtr newModelRef);

        /// <summary>
        /// Convert from Master Unit X to UOR
        /// </summary>
        /// <param name="mux"></param>
        /// <returns></returns>
        public static double MU2UOR_X(double mux)
        {
            // Maps a master-unit coordinate to a UOR coordinate: value * UorPerMaster +
            // GlobalOrigin. Worked example: with 1000 UOR per master unit and an origin X of 500,
            // an input of 2 gives 2500.
            return (mux * DgnHelper.GetActiveModel().GetModelInfo().UorPerMaster + DgnHelper.GetActiveModel().GetModelInfo().GlobalOrigin.X);
        }

        /// <summary>
        /// Convert from Master Unit Y to UOR
        /// </summary>
        /// <param name="muy"></param>
        /// <returns></returns>
        public static double MU2UOR_Y(double muy)
        {
            return (muy * DgnHelper.GetActiveModel().GetModelInfo().UorPerMaster + DgnHelper.GetActiveModel().GetModelInfo().GlobalOrigin.Y);
        }

        /// <summary>
        /// Convert from Master Unit distance to UOR
        /// </summary>
        /// <param name="mu"></param>
        /// <returns></returns>
        public static double MU2UOR(double mu)
        {
            // A distance is only scaled; the global origin is not applied. MU2UOR(DPoint3d)
            // therefore offsets X and Y but not Z.
            return (mu * DgnHelper.GetActiveModel().GetModelInfo().UorPerMaster);
        }

        /// <summary>
        /// Convert from Master Unit point to UOR
        /// </summary>
        /// <param name="muPnt"></param>
        /// <returns></returns>
        public static DPoint3d MU2UOR(DPoint3d muPnt)
        {
            DPoint3d uorPnt = new DPoint3d(MU2UOR_X(muPnt.X), MU2UOR_Y(muPnt.Y), MU2UOR(muPnt.Z));
            return uorPnt;
        }


        /// <summary>
        /// Convert from Master Unit to UOR coordinates.
        /// </summary>
        /// <param name="ele">The model element.</param>
        /// <param name="model">The model</param>
        /// <param name="useGlobalOrigin">true - apply model offset</param>
        public static void MU2UOR(ref Element ele, DgnModel model, bool useGlobalOrigin = true)
        {
            if (ele == null)
                return;

            double scale = model.GetModelInfo().UorPerMaster;
            DPoint3d globalOrigin = model.GetModelInfo().GlobalOrigin; // use ModelInfo object if you would like to use pointcloud coordinates. 

            if (!useGlobalOrigin)
            {
                //if you don't want the global origin to be applied, simply override it
                globalOrigin = new DPoint3d(0.0, 0.0, 0.0);
            }
            // The transform scales every axis by UorPerMaster and then translates by the origin.
            // Worked example: with a scale of 1000 and an origin of (500,0,0), the point (1,1,1)
            // becomes (1500,1000,1000).
            DTransform3d convertToUor = new DTransform3d(scale, 0, 0, globalOrigin.X,
                                                         0, scale, 0, globalOrigin.Y,
                                                         0, 0, scale, globalOrigin.Z);
            TransformInfo ti = new TransformInfo(convertToUor);
            ele.ApplyTransform(ti);
        }

        /// <summary>
        /// Convert from UOR to Master Units
        /// </summary>
        /// <param name="ele"></param>
        /// <param name="model"></param>
        public static void UOR2MU(ref Element ele, DgnModel model, bool useGlobalOrigin = true)
        {
            if (ele == null)
                return;

            double scale = model.GetModelInfo().UorPerMaster;
            DPoint3d globalOrigin = model.GetModelInfo().GlobalOrigin;
            if (!useGlobalOrigin)
            {
                //if you don't want the global origin to be applied, simply override it
                globalOrigin = new DPoint3d(0.0, 0.0, 0.0);
            }
            DTransform3d convertToUor = new DTransform3d(scale, 0, 0, globalOrigin.X,
                                                         0, scale, 0, globalOrigin.Y,
                                                         0, 0, scale, globalOrigin.Z);
            DTransform3d convertFromUor;
            // The TryInvert result is not checked. The transform is invertible only when the scale
            // is non-zero.
            convertToUor.TryInvert(out convertFromUor);

            TransformInfo ti = new TransformInfo(convertFromUor);
            ele.ApplyTransform(ti);
        }

        /// <summary>
        /// Convert from UOR to Master Unit X
        /// </summary>
        /// <param name="uorx"></param>
        /// <returns></returns>
        public static double UOR2MU_X(double uorx)
        {
            // This is the inverse of MU2UOR_X. A UorPerMaster of zero would yield infinity or NaN.
            return ((uorx - DgnHelper.GetActiveModel().GetModelInfo().GlobalOrigin.X) / DgnHelper.GetActiveModel().GetModelInfo().UorPerMaster);
        }

        /// <summary>
        /// Convert from UOR to Master Unit Y
        /// </summary>
        /// <param name="uory"></param>
        /// <returns></returns>
        public static double UOR2MU_Y(double uory)
        {
            return ((uory - DgnHelper.GetActiveModel().GetModelInfo().GlobalOrigin.Y) / DgnHelper.GetActiveModel().GetModelInfo().UorPerMaster);
        }

        /// <summary>
        /// Convert from UOR to Master Unit
        /// </summary>
        /// <param name="uor"></param>
        /// <returns></returns>
        public static double UOR2MU(double uor)
        {
            // Only scales. UOR2MU(DPoint3d) removes the origin from X and Y but not from Z.
            return uor / DgnHelper.GetActiveModel().GetModelInfo().UorPerMaster;
        }

        /// <summary>
        /// Convert from UOR to Master Unit
        /// </summary>
        /// <param name="uorPnt"></param>
        /// <returns></returns>
        public static DPoint3d UOR2MU(DPoint3d uorPnt)
        {
            DPoint3d muPnt = new DPoint3d(UOR2MU_X(uorPnt.X), UOR2MU_Y(uorPnt.Y), UOR2MU(uorPnt.Z));
            return muPnt;
        }
        public static DPoint3d FromUor(this DPoint3d p)
        {
            DgnModel dgnModel = GetActiveModel();
            ModelInfo modelInfo = dgnModel.GetModelInfo();
            Double uorPerMaster = modelInfo.UorPerMaster;
            DPoint3d origin = modelInfo.GlobalOrigin;
            // Unlike UOR2MU(DPoint3d), this removes the global origin from all three axes, Z
            // included.
            return new DPoint3d((p.X - origin.X) / uorPerMaster, (p.Y - origin.Y) / uorPerMaster, (p.Z - origin.Z) / uorPerMaster);
        }
        public static DPoint3d ToUor(this DPoint3d p)
        {
            DgnModel dgnModel = GetActiveModel();
            ModelInfo modelInfo = dgnModel.GetModelInfo();
            Double uorPerMaster = modelInfo.UorPerMaster;
            DPoint3d origin = modelInfo.GlobalOrigin;
            // This is the inverse of FromUor: it applies scale and origin on all three axes.
            return new DPoint3d(p.X * uorPerMaster + origin.X, p.Y * uorPerMaster + origin.Y, p.Z * uorPerMaster + origin.Z);
        }

        /// <summary>
        /// True when the points are at most tolerance apart (3D distance).
        /// </summary>
        public static bool IsWithinTolerance(this DPoint3d p, DPoint3d other, double tolerance)
        {
            return DistanceBetweenPoints(p, other) <= tolerance;
        }

        /// <summary>
        /// True when the points are at most tolerance apart in the XY plane; Z is ignored.
        /// </summary>
        public static bool IsWithinToleranceXY(this DPoint3d p, DPoint3d other, double tolerance)
        {
            return DistanceBetweenPoints(new DPoint3d(p.X, p.Y, 0), new DPoint3d(other.X, other.Y, 0)) <= tolerance;
        }

        /// <summary>
        /// Convert degrees to radians
        /// </summary>
        /// <param name="deg"></param>
        /// <returns></returns>
        public static double DegreesToRadians(double deg)
        {
            return Angle.DegreesToRadians(deg);
        }

        /// <summary>
        /// Convert radians to degrees
        /// </summary>
        /// <param name="rad"></param>
        /// <returns></returns>
        public static double RadiansToDegrees(double rad)
        {
            return Angle.RadiansToDegrees(rad);
        }
        #endregion

        public static void MakeTransform(DPoint3d origoPoint, DVector3d unitVector,
                              ref DTransform3d _localToWorld, ref DTransform3d _worldToLocal)
        {
            try
            {
                DVector3d zDirection = unitVector;
                // The local X axis is the given Z direction rotated 90 degrees in the XY plane.
                DVector3d xDirection = unitVector.Rotate90CCWXY();
                double scalingFactor;
                DTransform3d.TryZProjectionWithInverse(origoPoint, zDirection,
                    xDirection, ref _localToWorld, ref _worldToLocal, out scalingFactor);
            }
            catch (Exception ex) { ShowMessage(OutputMessagePriority.Error, "MakeTransform: " + ex.Message); }
        }

        public static double DistanceBetweenPoints(DPoint3d p1, DPoint3d p2)
        {
            DSegment3d segment = new DSegment3d(p1, p2);
            return segment.Length;
        }

        /// <summary>
        /// Check if MicroStation configuration variable contains a value
        /// </summary>
        /// <param name="var"></param>
        /// <returns></returns>
        public static bool IsCfgVariableDefined(string var)
        {
            return Bentley.DgnPlatformNET.ConfigurationManager.IsVariableDefined(var);
        }

        /// <summary>
        /// Get value of configuration variable
        /// </summary>
        /// <param name="var"></param>
        /// <param name="expandVariable"></param>
        /// <returns></returns>
        public static string GetCfgVariable(string var, bool expandVariable = false)
        {
            if (expandVariable)
            {
                return Bentley.MstnPlatformNET.Session.ExpandEmbeddedVariables(var);
            }
            else
            {
                return Bentley.DgnPlatformNET.ConfigurationManager.GetVariable(var);
            }
        }

        /// <summary>
        /// Add new configuration variable to the session
        /// </summary>
        /// <param name="cfgVariable"></param>
        /// <param name="value"></param>
        /// <param name="addToConfig"></param>
        public static void AddConfigurationVariable(string cfgVariable, string value, bool addToConfig = false)
        {
            // A null or empty variable name is ignored. The addToConfig argument is not used.
            if (cfgVariable != null && cfgVariable.Length > 0)
            {
                Bentley.DgnPlatformNET.ConfigurationManager.DefineVariable(cfgVariable, value);
            }
        }

        /// <summary>
        /// Retreive the file name off the open DGN file.
        /// </summary>
        /// <returns>Desing host file name</returns>
        public static string GetDesignFilename()
        {
            return Path.GetFileName(DgnHelper.GetActiveDesignFile().GetFileName());
        }
        /// <summary>
        /// Retrieves the active Dgn file
        /// </summary>
        /// <returns></returns>
        public static Bentley.DgnPlatformNET.DgnFile GetActiveDesignFile()
        {

            return Bentley.MstnPlatformNET.Session.Instance.GetActiveDgnFile();
        }

        /// <summary>
        /// Retrieves the active model
        /// </summary>
        /// <returns></returns>
        public static DgnModel GetActiveModel()
        {
            return Bentley.MstnPlatformNET.Session.Instance.GetActiveDgnModel();
        }

        /// <summary>
        /// get the active model
        /// </summary>
        /// <returns></returns>
        public static DgnModel GetOutputModel()
        {
            DgnModel activeModel = GetActiveModel();

            return activeModel;
        }

        /// <summary>
        /// Opens model if not opened, in newer microstations are referenced.
        /// </summary>
        /// <param name="modelName"></param>
        /// <returns></returns>
        public static bool OpenModel(string modelName)
        {
            // The model name is placed straight into a key-in, followed by a data point. The
            // method always returns true.
            RunKeyinCommand("REFERENCE EXCHANGE " + modelName + ";point ab");
            return true;
        }

        /// <summary>
        /// Get list of managed models in Dgn file
        /// </summary>
        /// <returns></returns>
        public static ArrayList GetModelList()
        {
            ArrayList modelList = new ArrayList();
            DgnModelIndexCollection modelsList = Session.Instance.GetActiveDgnFile().GetModelIndexCollection();
            foreach (ModelIndex model in modelsList)
            {
                // Only models of type Normal are listed.
                if (model.ModelType == DgnModelType.Normal)
                {
                    modelList.Add(model.Name);
                }
            }
            return modelList;
        }

        /// <summary>
        /// See if model exists in current dgn and return the modelref if it does
        /// </summary>
        /// <param name="modelName"></param>
        /// <returns></returns>
        public static DgnModel ModelExists(string modelName)
        {
            DgnModel dgnmodel = null;
            try
            {
                ModelId modelID = Session.Instance.GetActiveDgnFile().FindModelIdByName(modelName);
                // When FindModelIdByName has no match it gives a negative id, so that case returns
                // null. A model that exists but is not loaded also returns null.
                if (modelID >= 0)
                {
                    dgnmodel = Session.Instance.GetActiveDgnFile().FindLoadedModelById(modelID);
                }
                return dgnmodel;
            }
            catch
            {
                return null;
            }
        }

        public static DgnAttachment GetAttachmentFromLogical(string logicalName)
        {
            DgnAttachmentCollection attCollection = Session.Instance.GetActiveDgnModel().GetDgnAttachments();
            foreach (DgnAttachment att in attCollection)
            {
                // The match ignores case under the current culture. The first matching attachment
                // is returned.
                if (att.LogicalName.Equals(logicalName, StringComparison.CurrentCultureIgnoreCase))
                {
                    return att;
                }
            }
            return null;
        }

        public static bool AttachModel(string fileName, string modelName, bool createLevel)
        {
            bool success = false;
            string logicalName = string.Empty;
            string description = "FDO model reference";
            // The active model is looked up again by name, so only a model that is loaded in the
            // active file is used. If that model is not found, the method returns false.
            DgnModel model = DgnHelper.GetActiveModel();
            model = DgnHelper.ModelExists(model.ModelName);


            if (model == null)
                return false;


            try
            {
                string levelName = "_" + modelName;
                logicalName = modelName;

                string searchPath = null;
                DgnDocumentMoniker dgnDocumentMoniker = DgnDocumentMoniker.CreateFromFileName(fileName, searchPath);
                DgnAttachmentLoadOptions options = new DgnAttachmentLoadOptions(true, true, false);
                // Any existing attachment with the same logical name is deleted, and the
                // attachments are reloaded, before the new attachment is created. This keeps a
                // single attachment per logical name.
                DgnAttachment att = GetAttachmentFromLogical(logicalName);
                if (att != null)
                {
                    StatusInt status = model.DeleteDgnAttachment(att);
                    model.ReadAndLoadDgnAttachments(options);
                }
                

                att = model.CreateDgnAttachment(dgnDocumentMoniker, modelName);

                if (att != null)
                {
                    att.LogicalName = logicalName;
                    att.AttachDescription = description;
                    att.SetLocateLock(true);
                    att.SetSnapLock(true);
                    // The attachment only becomes part of the model once it is written. Locate and
                    // snap locks are set before this write.
                    att.WriteToModel(false);
                    success = true;
                }
                else
                {
                    DgnHelper.ShowMessage(OutputMessagePriority.Error, "AttachModel: " + "Cannot create attachment for output model");
                }
            }
            catch (Exception ex)
            {
                DgnHelper.ShowMessage(OutputMessagePriority.Error, "AttachModel: " + ex.Message);
            }
            return success;
        }

        public static LevelHandle GetLevelByName(string name)
        {

            LevelCache levelCache = DgnHelper.GetActiveDesignFile().GetLevelCache();
            LevelHandle lev = levelCache.GetLevelByName(name);
            // A missing level, or one with a non-zero status, is created and the level cache is
            // written. The level is then read again from the cache. If creation fails, the handle
            // found first is returned, which may be null.
            if (lev == null || lev.Status != 0)
            {
                EditLevelHandle editLevelHandle = DgnHelper.GetActiveDesignFile().GetLevelCache().CreateLevel(name);
                if (editLevelHandle != null)
                {
                    DgnHelper.GetActiveDesignFile().GetLevelCache().Write();
                    lev = levelCache.GetLevelByName(name);
                }
            }
            return lev;
        }

        /// <summary>
        /// Set symbology based on a given Level
        /// </summary>
        /// <param name="element"></param>
        /// <param name="level"></param>
        public static void SetSymbology(ref CellHeaderElement element, LevelHandle level)
        {
            try
            {
                ElementPropertiesSetter setter = new ElementPropertiesSetter();

                setter.SetChangeEntireElement(true);
                setter.SetLevel(level.LevelId);
                setter.SetColor(SymbologyValue.ColorByLevel);
                setter.SetWeight(SymbologyValue.WeightByLevel);
                setter.Apply(element);

            }
            catch (Exception ex)
            {
                DgnHelper.ShowMessage(OutputMessagePriority.Error, "SetSymbology: " + ex.Message);
            }
        }

        /// <summary>
        /// Set symbology based on a given Level
        /// </summary>
        /// <param name="element"></param>
        /// <param name="level"></param>
        public static void SetSymbology(ref Element element, LevelHandle level)
        {
            try
            {
                ElementPropertiesSetter setter = new ElementPropertiesSetter();

                setter.SetChangeEntireElement(true);
                setter.SetLevel(level.LevelId);
                setter.SetColor(SymbologyValue.ColorByLevel);
                setter.SetWeight(SymbologyValue.WeightByLevel);
                setter.Apply(element);

            }
            catch (Exception ex)
            {
                DgnHelper.ShowMessage(OutputMessagePriority.Error, "SetSymbology: " + ex.Message);
            }
        }

        /// <summary>
        /// Display alarm, with detailed information
        /// </summary>
        /// <param name="priority"></param>
        /// <param name="message"></param>
        /// <param name="details"></param>
        /// <param name="alert"></param>
        public static void ShowMessage(OutputMessagePriority priority, string message, string details = "", OutputMessageAlert alert = OutputMessageAlert.None)
        {
            // The caller's details are kept for the debug output. A message with an alert is
            // sent without details.
            string fdetails = details;
            NotifyMessageDetails messageDetails;
            // When an alert is requested, the message is first sent with its details and no alert.
            // It is then sent a second time with the alert, so it is output twice.
            if (alert != OutputMessageAlert.None)
            {
                details = null;

                messageDetails = new NotifyMessageDetails(priority, message, fdetails, NotifyTextAttributes.None, OutputMessageAlert.None);
                NotificationManager.OutputMessage(messageDetails);
            }
            messageDetails = new NotifyMessageDetails(priority, message, details, NotifyTextAttributes.None, alert);

            NotificationManager.OutputMessage(messageDetails);
            if (priority == OutputMessagePriority.Error)
            {
                Debug.Print(message);
                Debug.Print(fdetails);
            }
        }

        #region Methods
        /// <summary>
        /// A simple keyin wrapper
        /// </summary>
        /// <param name="keyin">String containing key-in data</param>
        public static void RunKeyinCommand(string keyin)
        {
            Bentley.MstnPlatformNET.Session.Instance.Keyin(keyin);
        }

        /// <summary>
        /// Redraw the specified view.
        /// </summary>
        /// <param name="viewNr"></param>
        public static void RedrawView(int viewNr)
        {
            mdlView_updateSingle(viewNr);
        }

        /// <summary>
        /// Compute the min and max extremities of the four view's plans
        /// </summary>
        /// <param name="lowX"></param>
        /// <param name="lowY"></param>
        /// <param name="highX"></param>
        /// <param name="highY"></param>
        public static void GetViewRange(int viewNumber, ref double lowX, ref double lowY, ref double highX, ref double highY)
        {
            Viewport viewPort = null;
            ViewInformation viewInfo = null;
            // The output values are filled only for view 0, which stands for the active viewport.
            // For any other number the ref arguments are returned unchanged.
            if (viewNumber == 0)
            {
                viewPort = Session.GetActiveViewport();
                viewInfo = viewPort.GetViewInformation();

                DPoint3d pointUor1 = new DPoint3d(viewInfo.Origin);
                DPoint3d pointUor2 = new DPoint3d(viewInfo.Origin);
                pointUor2.X = pointUor2.X + viewInfo.Delta.X;
                pointUor2.Y = pointUor2.Y + viewInfo.Delta.Y;

                lowX = DgnHelper.UOR2MU_X(pointUor1.X);
                lowY = DgnHelper.UOR2MU_Y(pointUor1.Y);
                highX = DgnHelper.UOR2MU_X(pointUor2.X);
                highY = DgnHelper.UOR2MU_Y(pointUor2.Y);
            }
        }

        /// <summary>
        /// Return the points of the currently active fence.
        /// </summary>
        /// <returns></returns>
        public static Bentley.GeometryNET.DPoint3d[] GetFencePoints()
        {
            Bentley.GeometryNET.DPoint3d[] vertexPnts = new DPoint3d[0];
            if (!FenceManager.IsFenceActive)
            {
                ShowMessage(OutputMessagePriority.Error, "GetFencePoints(): No fence defined");
                return vertexPnts;
            }
            if (FenceManager.IsDefinedByElem)
            {
                Bentley.DgnPlatformNET.Elements.Element fenceElm = FenceManager.GetFenceElement();
                Bentley.GeometryNET.CurveVector cv = Bentley.DgnPlatformNET.Elements.CurvePathQuery.ElementToCurveVector(fenceElm);
                // The points of the last line-string primitive overwrite the points of any earlier
                // ones. If no primitive is a line string, the result stays empty.
                foreach (Bentley.GeometryNET.CurvePrimitive primitive in cv)
                {
                    List<Bentley.GeometryNET.DPoint3d> linePoints = new List<Bentley.GeometryNET.DPoint3d>();
                    if (primitive.TryGetLineString(linePoints))
                    {
                        vertexPnts = new Bentley.GeometryNET.DPoint3d[linePoints.Count];
                        for (var i = 0; i < linePoints.Count; i++)
                        {
                            vertexPnts[i] = linePoints[i];
                        }
                    }
                }
            }
            else
            {
                vertexPnts = FenceManager.GetFencePoints();
            }
            return vertexPnts;
        }

        /// <summary>
        /// Return the extremities of the currently active fence.
        /// </summary>
        /// <returns></returns>
        public static Bentley.GeometryNET.DRange3d GetFencePointsAsRange(bool returnMU)
        {
            Bentley.GeometryNET.DPoint3d[] fencePnts = GetFencePoints();
            // With no fence points, the range keeps Double.MaxValue as its low values and
            // Double.MinValue as its high values.
            double xMin = Double.MaxValue;
            double yMin = Double.MaxValue;
            double xMax = Double.MinValue;
            double yMax = Double.MinValue;
            foreach (Bentley.GeometryNET.DPoint3d p in fencePnts)
            {
                xMin = p.X < xMin ? p.X : xMin;
                yMin = p.Y < yMin ? p.Y : yMin;
                xMax = p.X > xMax ? p.X : xMax;
                yMax = p.Y > yMax ? p.Y : yMax;
            }

            Bentley.GeometryNET.DRange3d range;
            range = new Bentley.GeometryNET.DRange3d();
            if (returnMU)
            {
                // The 2D points have Z set to 0, so FromUor still subtracts the Z of the origin.
                range.Low = DgnHelper.FromUor(new Bentley.GeometryNET.DPoint3d(xMin, yMin));
                range.High = DgnHelper.FromUor(new Bentley.GeometryNET.DPoint3d(xMax, yMax));

            }
            else
            {
                range.Low = new Bentley.GeometryNET.DPoint3d(xMin, yMin);
                range.High = new Bentley.GeometryNET.DPoint3d(xMax, yMax);
            }
            return range;
        }

        /// <summary>
        /// Get the rotation angle of the given view
        /// </summary>
        /// <param name="viewPort"></param>
        /// <returns></returns>
        public static Angle GetViewRotation(Viewport viewPort)
        {
            DMatrix3d rotation = viewPort.GetRotation();
            Angle angle = new Angle();
            DVector3d axis = new DVector3d();
            rotation.ToAxisAndAngleOfRotation(out axis, out angle);
            return angle;
        }

        /// <summary>
        /// Center the view position and zoom factor given a fence
        /// </summary>
        /// <param name="centerPoint"></param>
        /// <param name="viewExtent"></param>
        /// <param name="viewPort"></param>
        public static void CenterView(DPoint3d centerPoint, double viewExtent, Viewport viewPort)
        {
            ViewInformation viewInfo = viewPort.GetViewInformation();
            // The zoom is applied first, and the view geometry is then set to a square of
            // viewExtent centred on the point, with identity rotation.
            viewPort.Zoom(centerPoint, 1, false);

            DPoint3d extentPnt = new DPoint3d(viewExtent, viewExtent, viewExtent);
            DPoint3d startPoint = new DPoint3d(centerPoint.X - extentPnt.X / 2.0, centerPoint.Y - extentPnt.Y / 2.0, centerPoint.Z);
            viewInfo.SetGeometry(startPoint, extentPnt, DMatrix3d.Identity);
            DgnHelper.RedrawView(viewPort.ViewNumber);
        }

        /// <summary>
        /// Shows the element in the active view: the view is centred on the element's range and
        /// sized to twice its larger side. With select the element becomes the selection set. A null
        /// element is ignored.
        /// </summary>
        public static void ZoomToElement(Element element, bool select)
        {
            DisplayableElement displayable = element as DisplayableElement;
            if (displayable == null)
                return;

            DRange3d range;
            displayable.CalcElementRange(out range);
            double extent = 2 * Math.Max(Math.Max(range.High.X - range.Low.X, range.High.Y - range.Low.Y), MU2UOR(1));
            DPoint3d origin = new DPoint3d((range.Low.X + range.High.X - extent) / 2, (range.Low.Y + range.High.Y - extent) / 2, range.Low.Z);
            Session.GetActiveViewport().GetViewInformation().SetGeometry(origin, new DPoint3d(extent, extent, 0), DMatrix3d.Identity);

            if (select)
            {
                SelectionSetManager.EmptyAll();
                SelectionSetManager.AddElement(element, element.DgnModel);
            }
        }

        public static ArrayList GetLineStyleList()
        {
            ArrayList lslist = new ArrayList();
            LsSystemMap systemMap = LsSystemMap.GetSystemMap();
            foreach (LsMapEntry entry in systemMap.GetLsMapEntries())
            {
                lslist.Add(entry.StyleName);
            }

            return lslist;
        }

        /// <summary>
        /// Get a collection of all the Text Styles in the current MicroVision application
        /// </summary>
        /// <returns></returns>
        public static ArrayList GetTextStyleList()
        {
            ArrayList tslist = new ArrayList();

            //Add text styles in the active design file
            foreach (Bentley.DgnPlatformNET.DgnTextStyle textStyle in DgnHelper.GetActiveDesignFile().GetTextStyles())
            {
                tslist.Add(textStyle.Name);
            }
            //Add text styles in the System.Libraries
            Bentley.MstnPlatformNET.DgnLibIterator dgnLibIterator = new DgnLibIterator(Bentley.MstnPlatformNET.DgnLibSelector.System);
            foreach (Bentley.DgnPlatformNET.DgnFile dgnLibrary in dgnLibIterator)
            {
                foreach (Bentley.DgnPlatformNET.DgnTextStyle textStyle in dgnLibrary.GetTextStyles())
                {
                    // Entries from the active file are stored without a prefix, and library-only
                    // names are stored with "*". The Contains check compares the bare name, so
                    // names already added from another library with a "*" are not treated as
                    // duplicates.
                    if (!tslist.Contains(textStyle.Name))
                    {
                        tslist.Add("*" + textStyle.Name);
                    }
                }
            }
            return tslist;
        }

        /// <summary>
        /// Get the DgnTextStyle based on a given name
        /// </summary>
        /// <param name="styleName"></param>
        /// <returns></returns>
        public static DgnTextStyle GetTextStyleByName(string styleName)
        {
            ArrayList tslist = new ArrayList();

            //Search text styles in the active design file
            foreach (Bentley.DgnPlatformNET.DgnTextStyle textStyle in DgnHelper.GetActiveDesignFile().GetTextStyles())
            {
                // The active file is searched before the system libraries, so a style in the
                // active file takes precedence over a library style of the same name. The
                // comparison ignores case and does not strip a "*" prefix.
                if (textStyle.Name.ToUpper().Equals(styleName.ToUpper()))
                {
                    return textStyle;
                }
            }
            //Search text styles in the System.Libraries
            Bentley.MstnPlatformNET.DgnLibIterator dgnLibIterator = new DgnLibIterator(Bentley.MstnPlatformNET.DgnLibSelector.System);
            foreach (Bentley.DgnPlatformNET.DgnFile dgnLibrary in dgnLibIterator)
            {
                foreach (Bentley.DgnPlatformNET.DgnTextStyle textStyle in dgnLibrary.GetTextStyles())
                {
                    if (textStyle.Name.ToUpper().Equals(styleName.ToUpper()))
                    {
                        return textStyle;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Get a collection of all the Dimension Styles in the current MicroVision application
        /// </summary>
        /// <returns></returns>
        public static ArrayList GetDimensionStyleList()
        {
            ArrayList dslist = new ArrayList();
            //Add dimension styles in the active design file
            foreach (Bentley.DgnPlatformNET.DimensionStyle dimensionStyle in DgnHelper.GetActiveDesignFile().GetDimensionStyles())
            {
                dslist.Add(dimensionStyle.Name);
            }
            //Add dimension styles in the System.Libraries
            Bentley.MstnPlatformNET.DgnLibIterator dgnLibIterator = new DgnLibIterator(Bentley.MstnPlatformNET.DgnLibSelector.System);
            foreach (Bentley.DgnPlatformNET.DgnFile dgnLibrary in dgnLibIterator)
            {
                foreach (Bentley.DgnPlatformNET.DimensionStyle dimensionStyle in dgnLibrary.GetDimensionStyles())
                {
                    if (!dslist.Contains(dimensionStyle.Name))
                    {
                        dslist.Add("*" + dimensionStyle.Name);
                    }
                }
            }
            return dslist;
        }

        /// <summary>
        /// Get the DimensionStyle based on a given name
        /// </summary>
        /// <param name="styleName"></param>
        /// <returns></returns>
        public static DimensionStyle GetDimensionStyleByName(string styleName)
        {
            //Search dimension styles in the active design file
            foreach (Bentley.DgnPlatformNET.DimensionStyle dimensionStyle in DgnHelper.GetActiveDesignFile().GetDimensionStyles())
            {
                if (dimensionStyle.Name.ToUpper().Equals(styleName.ToUpper()))
                {
                    return dimensionStyle;
                }
            }
            //Search dimension styles in the System.Libraries
            Bentley.MstnPlatformNET.DgnLibIterator dgnLibIterator = new DgnLibIterator(Bentley.MstnPlatformNET.DgnLibSelector.System);
            foreach (Bentley.DgnPlatformNET.DgnFile dgnLibrary in dgnLibIterator)
            {
                foreach (Bentley.DgnPlatformNET.DimensionStyle dimensionStyle in dgnLibrary.GetDimensionStyles())
                {
                    if (dimensionStyle.Name.ToUpper().Equals(styleName.ToUpper()))
                    {
                        return dimensionStyle;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Retrieves the ItemtypeLibrary based on a name.
        /// First active DGN will be searched, if nothing is found then try system libraries.
        /// </summary>
        /// <param name="libraryName"></param>
        /// <returns></returns>
        public static ItemTypeLibrary GetItemTypeLibraryByName(string libraryName)
        {
            ItemTypeLibrary itemTypeLibrary = ItemTypeLibrary.FindByName(libraryName, DgnHelper.GetActiveDesignFile());
            // The system libraries are searched only when the active file has no library with that
            // name.
            if (itemTypeLibrary == null)
            {
                Bentley.MstnPlatformNET.DgnLibIterator dgnLibIterator = new DgnLibIterator(Bentley.MstnPlatformNET.DgnLibSelector.System);
                foreach (Bentley.DgnPlatformNET.DgnFile dgnLibrary in dgnLibIterator)
                {
                    itemTypeLibrary = ItemTypeLibrary.FindByName(libraryName, dgnLibrary);
                    if (itemTypeLibrary != null)
                        return itemTypeLibrary;
                }
            }
            return itemTypeLibrary;
        }

        public static Bentley.DgnPlatformNET.Elements.Element CreateSymbologyTemplate()
        {

            // This is a zero-length line that carries the symbology. It is not added to the model.
            LineElement element = new Bentley.DgnPlatformNET.Elements.LineElement(GetActiveModel(), null, new DSegment3d(0, 0, 0, 0));

            ElementPropertiesSetter setter = new ElementPropertiesSetter();

            setter.SetChangeEntireElement(true);
            setter.SetLevel(Settings.ActiveLevelId);
            setter.SetColor(SymbologyValue.ColorByLevel);
            setter.SetWeight(SymbologyValue.WeightByLevel);

            var getter = new ElementPropertiesGetter(element);
            // The line style value is set to "by level"; the second argument is the template
            // line's own current line style.
            setter.SetLinestyle((int)SymbologyValue.StyleByLevel, getter.LineStyle);

            setter.Apply(element);
            return element;
        }
        public static TextElementJustification GetJustificationFromText(string just)
        {
            // Text in the form "...Center" is mapped to the enum names "...Middle". Any other name
            // must match a TextElementJustification member exactly, including its case, or
            // Enum.Parse throws.
            just = just.Equals("LeftCenter") ? "LeftMiddle" : just;
            just = just.Equals("CenterCenter") ? "CenterMiddle" : just;
            just = just.Equals("RightCenter") ? "RightMiddle" : just;
            return (TextElementJustification)Enum.Parse(typeof(TextElementJustification), just);
        }

        public static BitMask CreateScanBitMask(MSElementType[] elementTypes)
        {
            // Each type value v sets bit v - 1, so the mask is indexed from type 1 and not from 0;
            // a caller that passes a type of 0 makes the unsigned subtraction wrap to
            // uint.MaxValue.
            BitMask mask = new BitMask(false);

            // BitMask starts with element.Type == 2, so we need to adjust for that.
            uint elementMaxValue = 0;
            foreach (var type in elementTypes)
            {
                var et = (uint)type;
                mask.SetBit(et - 1, true);
                if (et > elementMaxValue) elementMaxValue = et;
            }

            // If the bitmask has 10 bits, we need to allocate 16 bits before we can use it. This is held up in Microstation, getting some exceptions.
            uint capacity = 1 + elementMaxValue;
            capacity = (capacity + 7) / 8; // division by 8 rounded up
            capacity = (capacity * 8) * 2 - 15;

            mask.EnsureCapacity(capacity + 1);
            return mask;
        }

        public static string ColorToHexString(System.Drawing.Color color)
        {
            // "{0:X}" gives one digit for values below 16, so each channel is padded to two
            // digits. Worked example: R=5, G=200, B=16 gives "#05C810".
            string red = String.Format("{0:X}", color.R);
            string green = String.Format("{0:X}", color.G);
            string blue = String.Format("{0:X}", color.B);
            if (red.Length == 1)
            {
                red = "0" + red;
            }
            if (green.Length == 1)
            {
                green = "0" + green;
            }
            if (blue.Length == 1)
            {
                blue = "0" + blue;
            }
            return "#" + red + green + blue;
        }

        public static uint GetRawColorFromString(string colorStr)
        {
            int argb;
            string lcolor = colorStr.ToLower();
            bool isIndex = false;
            System.Drawing.Color color = System.Drawing.Color.FromName("black");
            // The input is handled in this order: hex with "#" or "0x", then a plain decimal
            // integer treated as ARGB, then "idx:N", then a named colour. Input that cannot be
            // parsed stays black.
            if (!lcolor.StartsWith("#") && !lcolor.StartsWith("0x"))
            {
                if (!int.TryParse(lcolor, out argb))
                {
                    if (colorStr.StartsWith("idx:", StringComparison.InvariantCultureIgnoreCase))
                    {
                        
                        if (int.TryParse(colorStr.Substring(4), out argb))
                        {
                            // The index is carried in the alpha channel, and only the alpha is
                            // returned below. FromArgb throws when the index is outside 0 to 255.
                            color = System.Drawing.Color.FromArgb(argb, 0, 0, 0);
                            isIndex = true;
                        }
                    }
                    else
                    { 
                        color = System.Drawing.Color.FromName(lcolor);
                    }
                }
                else
                {

                    color = System.Drawing.Color.FromArgb(argb);
                }
                
            }
            else
            {
                string hexString = lcolor.Replace("0x", string.Empty).TrimStart(new char[] { '#' });
                // Six hex digits are RGB, so the alpha is made opaque. Worked example: "#00FF00"
                // becomes "FF00FF00". That value overflows int, so TryParse fails and the colour
                // stays black. Eight digits parse only while the leading byte is 7F or lower.
                if (hexString.Length == 6)
                {
                    hexString = "FF" + hexString;
                }
                if (int.TryParse(hexString, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out argb))
                {
                    color = System.Drawing.Color.FromArgb(argb);
                }

            }
            if (isIndex)
            {
                return color.A;
            }
            else
            {
                return GetRawColorFromSystemColor(color);
            }
        }

        public static ColorType GetColorTypeFromRawColor(UInt32 color)
        {

            return ColorUtils.GetColorTypeFromRawColor(color, GetActiveModel());
        }
        public static uint GetRawColorFromSystemColor(System.Drawing.Color rgbColor, bool useIndex = true)
        {
            uint color = ColorUtils.GetRawColorFromSystemColor(rgbColor, GetActiveModel());
            
            if (useIndex)
            {
                // With useIndex, both pure black and pure white map to raw colour 0. This happens
                // whatever the colour table of the active model holds.
                if (rgbColor.ToArgb() == System.Drawing.Color.Black.ToArgb())
                {
                    color = 0;
                }else if (rgbColor.ToArgb() == System.Drawing.Color.White.ToArgb())
                {
                    color = 0;
                }
            }

            return color;
        }

        public static System.Drawing.Color GetSystemColorFromRawColor(uint rawColor)
        {

            return ColorUtils.GetSystemColorFromRawColor(rawColor, GetActiveModel());
        }
        public static Bentley.DgnPlatformNET.Elements.Element Clone(ref Bentley.DgnPlatformNET.Elements.Element elementToCopy)
        {
            Bentley.DgnPlatformNET.Elements.Element copy;
            IntPtr orgElmPtr = elementToCopy.GetNativeElementRef();

            // The copy is not written to the model (WriteElements = false). It gets fresh element
            // ids and a new graphic group, and the caller decides whether it replaces the original
            // or is added.
            using (var context = new Bentley.DgnPlatformNET.ElementCopyContext(Bentley.MstnPlatformNET.Session.Instance.GetActiveDgnModelRef()) { WriteElements = false, DisableAnnotationScaling = true, PreserveElementIds = false, AssignNewGraphicGroups = true, ForceDependentsToRemap = true })
            {
                copy = context.DoCopy(elementToCopy);
            }

            // The element is read again from its native element ref after copying, so the caller's
            // reference points at the element as it is stored in the model. An element that has no
            // ref (IntPtr.Zero) is left as it is.
            if (IntPtr.Zero != orgElmPtr)
                elementToCopy = Bentley.DgnPlatformNET.Elements.Element.GetFromElementRef(orgElmPtr);

            return copy;
        }

        /// <summary>
        /// Apply the defaults of an element template to an element.
        /// Elements already stored in a model are replaced by an updated copy.
        /// </summary>
        /// <param name="template"></param>
        /// <param name="element"></param>
        /// <param name="addTemplateReference"></param>
        /// <returns></returns>
        public static bool ApplyElementTemplate(Bentley.DgnPlatformNET.XDataTree.XDataTreeNode template, ref Bentley.DgnPlatformNET.Elements.Element element, bool addTemplateReference)
        {
            // This type check runs before the null check. A null element fails the "is" test, so
            // null also returns false here.
            if (!(element is DisplayableElement))
                return false;

            if (template == null || element == null)
                return false;

            bool applied;
            // An element with a positive id is already stored in the model. The template is
            // applied to a clone, and the clone then replaces the stored element. If the replace
            // fails, the method returns false and the caller's element is left unchanged.
            if ((long)element.ElementId > 0)
            {
                Bentley.DgnPlatformNET.Elements.Element copy = Clone(ref element);
                applied = Bentley.MstnPlatformNET.XDataTree.ElementTemplateMgr.ApplyTemplateDefaultsToElement(ref copy, template, addTemplateReference);
                if (applied)
                {
                    if (StatusInt.Success == copy.ReplaceInModel(element))
                    {
                        element = copy;
                    }
                    else
                    {
                        applied = false;
                    }
                }
            }
            else
            {
                // An element that is not yet stored is changed in place. Nothing is written to the
                // model here.
                applied = Bentley.MstnPlatformNET.XDataTree.ElementTemplateMgr.ApplyTemplateDefaultsToElement(ref element, template, addTemplateReference);
            }
            return applied;
        }

        #endregion
    }
}
