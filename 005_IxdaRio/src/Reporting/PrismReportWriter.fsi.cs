/*
 * Declares the state an abstract XML report writer keeps and the interfaces that report writers
 * implement. Every writer shares header and trailer methods. The name-resolution, usage and
 * object-dependency interfaces each add methods for one kind of report content, and usage is
 * written through paired start and stop calls around source sites.
 */
using System;
using System.Xml;
using Vallavan.Basis;
using Vallavan.Basis.Graph;
using Vallavan.Workspace;
using Vallavan.Index;
using Vallavan.Semantics;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.Reporting
{
    [Serializable]
    public abstract partial class XmlReportWriter : IPrismReportWriter
    {
        /// <summary>
        /// Internal rather than private, so any code in this assembly can use this XmlWriter
        /// directly.
        /// </summary>
        internal XmlWriter writer;
        internal string exportType;
        internal bool isHeaderWritten;
        internal bool isTrailerWritten;
    }

    public interface IPrismReportWriter
    {
        void WriteHeader(PrismReportHeader header);
        void WriteTrailer();
    }

    public interface INameResolutionWriter : IPrismReportWriter
    {
        void WriteNameResolution(NameResolutionResult result);
    }

    public interface IUsageWriter : IPrismReportWriter
    {
        void WriteTargetObjectStart(QualifiedObjectReference targetObject);
        void WriteTargetSiteStart(DeclarationReference targetSite);
        void WriteSourceSite(Link sourceSite);
        void WriteTargetSiteStop();
        void WriteTargetObjectStop();
    }

    public interface IObjectDependencyWriter : IPrismReportWriter
    {
        void WriteObjectDependency(Triple<ObjectGraphNode, ObjectDependencyType> dependency);
    }
}
