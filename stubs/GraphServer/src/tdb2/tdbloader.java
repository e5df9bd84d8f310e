// Stand-in for the loader entry of the product's graph server folder (main class tdb2.tdbloader, run by
// 009's TDB2Loader with the server folder's jars on the classpath), built into graph-server-main.jar.
// It bulk-loads the given Turtle files into the TDB2 database at --loc (into the graph named by --graph)
// with Jena's TDB2 loader and prints the three lines TDB2Loader counts as its steps: "Configuration
// loading ...", "Load: <files>" once they are loaded and "TDB2 loader finishing" when the database is complete.
package tdb2;

import java.util.ArrayList;
import java.util.List;

import org.apache.jena.graph.Node;
import org.apache.jena.graph.NodeFactory;
import org.apache.jena.sparql.core.DatasetGraph;
import org.apache.jena.tdb2.DatabaseMgr;
import org.apache.jena.tdb2.loader.DataLoader;
import org.apache.jena.tdb2.loader.LoaderFactory;

public final class tdbloader {
    public static void main(String[] args) {
        String loc = null;
        String graph = null;
        List<String> files = new ArrayList<>();
        for (String arg : args) {
            if (arg.startsWith("--loc="))
                loc = arg.substring("--loc=".length());
            else if (arg.startsWith("--graph="))
                graph = arg.substring("--graph=".length());
            else if (!arg.startsWith("--"))
                files.add(arg);
        }
        if (loc == null) {
            System.err.println("tdbloader: --loc=<database folder> is required");
            System.exit(2);
        }

        System.out.println("Configuration loading ...");
        DatasetGraph dsg = DatabaseMgr.connectDatasetGraph(loc);
        Node graphName = graph == null ? null : NodeFactory.createURI(graph);
        DataLoader loader = LoaderFactory.createLoader(dsg, graphName, (fmt, fmtArgs) -> System.err.println(String.format(fmt, fmtArgs)));
        loader.startBulk();
        try {
            loader.load(files);
            loader.finishBulk();
        } catch (RuntimeException ex) {
            loader.finishException(ex);
            throw ex;
        }
        System.out.println("Load: " + String.join(" ", files));
        System.out.println("TDB2 loader finishing");
        System.out.flush();
    }
}
