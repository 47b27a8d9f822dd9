using System.Collections.Generic;
using JalleZa.Geometry.Helpers;
using JalleZa.GeometryAnalyzer.GeometryParsers.BeamParsers.Interfaces;
using JalleZa.GeometryAnalyzer.Models;

namespace JalleZa.GeometryAnalyzer.Core
{
    /// <summary>
    /// Collects the cuts that may apply to a parsed element, from its faces.
    /// </summary>
    public interface ICutsPrecollector
    {
        List<CutInfo> CollectPossibleCuts(IParsedElement parsedElement, List<FaceInfo> allFacesCur);
    }
}
