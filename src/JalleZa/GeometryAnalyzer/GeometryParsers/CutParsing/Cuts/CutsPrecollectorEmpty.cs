/*
 * An ICutsPrecollector that ignores its inputs and returns whatever list Cuts holds, which is
 * empty unless a caller fills or replaces it.
 */
using System.Collections.Generic;
using JalleZa.Common;
using JalleZa.Geometry.Helpers;
using JalleZa.GeometryAnalyzer.GeometryParsers.BeamParsers.Interfaces;
using JalleZa.GeometryAnalyzer.GeometryParsers.CutParsing.Cuts;
using JalleZa.GeometryAnalyzer.Models;
using Autodesk.Revit.DB;
using JalleZa.GeometryAnalyzer.Core;

namespace JalleZa.GeometryAnalyzer.GeometryParsers.CutParsing.Cuts
{
    public class CutsPrecollectorEmpty : ICutsPrecollector
    {

        public List<CutInfo> Cuts { get; set; } = new();
    
      
        
                           
        public List<CutInfo> CollectPossibleCuts(IParsedElement parsedElement, List<FaceInfo> allFacesCur )
        {
            // This returns the same list instance Cuts holds, so anything added to the result also
            // shows up in Cuts.
            return Cuts ;
        }

    }
}
