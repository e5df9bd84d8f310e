// Stand-in for the product's graph server (graph-server-main.jar, not in this repository), written from
// its callers in 009_Vallavan (GraphServerStarter, SparqlHttpClient, GraphHttpClient). It opens the TDB2
// database at --loc, prints GRAPHSERVER_STARTUP_ACK and answers, on http://<host>:<port>/<dataset>/, only
// what those callers reach, computed from the loaded data:
//   POST query          SPARQL through Jena ARQ (ARQ syntax, so the templates' JSON {...} form runs);
//                       JSON form as a JSON array (unbound members left out), SELECT/ASK as SPARQL
//                       results in the accepted format.
//   GET/POST graphNodePath  the path of each node up its :contains edges, as {nodeId, rdfType, name?,
//                       localKey?, id?}; a node already sent in the same reply is sent as its id and
//                       ends that path.
//   GET shortestPath    the node ids of a shortest path from startNodeId to endNodeId over the
//                       predicateUri edges, else from endNodeId to startNodeId (in flow order).
// Built by stubs/GraphServer/build.sh with javac and jar on Debian's libapache-jena-java.
package graphserver;

import java.io.ByteArrayOutputStream;
import java.io.IOException;
import java.io.OutputStream;
import java.net.InetSocketAddress;
import java.net.URLDecoder;
import java.nio.charset.StandardCharsets;
import java.util.ArrayDeque;
import java.util.ArrayList;
import java.util.HashMap;
import java.util.HashSet;
import java.util.Iterator;
import java.util.List;
import java.util.Map;
import java.util.Set;
import java.util.concurrent.Executors;

import com.sun.net.httpserver.HttpExchange;
import com.sun.net.httpserver.HttpServer;

import org.apache.jena.atlas.json.JSON;
import org.apache.jena.atlas.json.JsonArray;
import org.apache.jena.atlas.json.JsonObject;
import org.apache.jena.atlas.json.JsonValue;
import org.apache.jena.graph.Graph;
import org.apache.jena.graph.Node;
import org.apache.jena.graph.NodeFactory;
import org.apache.jena.graph.Triple;
import org.apache.jena.query.Dataset;
import org.apache.jena.query.Query;
import org.apache.jena.query.QueryExecution;
import org.apache.jena.query.QueryExecutionFactory;
import org.apache.jena.query.QueryFactory;
import org.apache.jena.query.QueryParseException;
import org.apache.jena.query.ResultSetFormatter;
import org.apache.jena.query.Syntax;
import org.apache.jena.rdf.model.Model;
import org.apache.jena.riot.Lang;
import org.apache.jena.riot.RDFDataMgr;
import org.apache.jena.sparql.core.DatasetGraph;
import org.apache.jena.system.Txn;
import org.apache.jena.tdb2.TDB2;
import org.apache.jena.tdb2.TDB2Factory;
import org.apache.jena.vocabulary.RDF;

public final class GraphServerMain {
    /** The namespaces of 009's RdfNamespaces: Al (the ontology terms) and AlNode (the nodes). */
    static final String AL = "https://analyzer.example/ontology/al/";
    static final String ALN = AL + "bnode/";

    static final Node CONTAINS = NodeFactory.createURI(AL + "contains");
    static final Node NAME = NodeFactory.createURI(AL + "name");
    static final Node LOCAL_KEY = NodeFactory.createURI(AL + "localKey");
    static final Node ID = NodeFactory.createURI(AL + "id");

    final Dataset dataset;
    /** The graph the loader filled: the default graph, else the union of the named graphs. */
    final Graph graph;

    GraphServerMain(Dataset dataset) {
        this.dataset = dataset;
        DatasetGraph dsg = dataset.asDatasetGraph();
        boolean defaultEmpty = Txn.calculateRead(dataset, () -> dsg.getDefaultGraph().isEmpty());
        if (defaultEmpty)
            dataset.getContext().set(TDB2.symUnionDefaultGraph, true);
        this.graph = defaultEmpty ? dsg.getUnionGraph() : dsg.getDefaultGraph();
    }

    public static void main(String[] args) throws IOException {
        Map<String, String> options = new HashMap<>();
        for (String arg : args) {
            if (!arg.startsWith("--"))
                continue;
            int eq = arg.indexOf('=');
            options.put(eq < 0 ? arg.substring(2) : arg.substring(2, eq), eq < 0 ? "" : arg.substring(eq + 1));
        }
        String host = options.getOrDefault("host", "localhost");
        int port = Integer.parseInt(options.get("port"));
        String datasetName = options.getOrDefault("dataset", "ds");
        String loc = options.get("loc");
        if (loc == null) {
            System.err.println("graph server: --loc=<TDB2 database folder> is required");
            System.exit(2);
        }

        GraphServerMain server = new GraphServerMain(TDB2Factory.connectDataset(loc));
        HttpServer http = HttpServer.create(new InetSocketAddress(host, port), 0);
        String root = "/" + datasetName + "/";
        http.createContext(root + "query", exchange -> server.handle(exchange, server::query));
        http.createContext(root + "graphNodePath", exchange -> server.handle(exchange, server::graphNodePath));
        http.createContext(root + "shortestPath", exchange -> server.handle(exchange, server::shortestPath));
        http.setExecutor(Executors.newCachedThreadPool());
        http.start();
        System.out.println("GRAPHSERVER_STARTUP_ACK");
        System.out.flush();
    }

    interface Endpoint {
        Reply answer(HttpExchange exchange, String body) throws Exception;
    }

    static final class Reply {
        final String contentType;
        final byte[] bytes;

        Reply(String contentType, byte[] bytes) {
            this.contentType = contentType;
            this.bytes = bytes;
        }

        static Reply json(JsonValue value) {
            ByteArrayOutputStream out = new ByteArrayOutputStream();
            JSON.write(out, value);
            return new Reply("application/json", out.toByteArray());
        }
    }

    void handle(HttpExchange exchange, Endpoint endpoint) throws IOException {
        int status = 200;
        Reply reply;
        try {
            String body = new String(exchange.getRequestBody().readAllBytes(), StandardCharsets.UTF_8);
            reply = Txn.calculateRead(dataset, () -> {
                try {
                    return endpoint.answer(exchange, body);
                } catch (RuntimeException e) {
                    throw e;
                } catch (Exception e) {
                    throw new RuntimeException(e);
                }
            });
        } catch (QueryParseException | IllegalArgumentException e) {
            status = 400;
            reply = new Reply("text/plain", String.valueOf(e.getMessage()).getBytes(StandardCharsets.UTF_8));
        } catch (RuntimeException e) {
            status = 500;
            reply = new Reply("text/plain", String.valueOf(e).getBytes(StandardCharsets.UTF_8));
        }
        exchange.getResponseHeaders().set("Content-Type", reply.contentType + "; charset=utf-8");
        exchange.sendResponseHeaders(status, reply.bytes.length == 0 ? -1 : reply.bytes.length);
        try (OutputStream out = exchange.getResponseBody()) {
            out.write(reply.bytes);
        }
    }

    // ---- query

    Reply query(HttpExchange exchange, String body) {
        String queryText;
        String contentType = exchange.getRequestHeaders().getFirst("Content-Type");
        if ("GET".equalsIgnoreCase(exchange.getRequestMethod()))
            queryText = first(parameters(exchange.getRequestURI().getRawQuery()), "query");
        else if (contentType != null && contentType.startsWith("application/x-www-form-urlencoded"))
            queryText = first(parameters(body), "query");
        else
            queryText = body;
        if (queryText == null || queryText.isBlank())
            throw new IllegalArgumentException("No query given");

        Query query = QueryFactory.create(queryText, Syntax.syntaxARQ);
        String accept = String.valueOf(exchange.getRequestHeaders().getFirst("Accept"));
        ByteArrayOutputStream out = new ByteArrayOutputStream();
        try (QueryExecution execution = QueryExecutionFactory.create(query, dataset)) {
            if (query.isJsonType()) {
                // ARQ gives an unbound variable as null; the callers read such a member as absent.
                JsonArray items = execution.execJson();
                for (JsonValue item : items)
                    if (item.isObject())
                        item.getAsObject().entrySet().removeIf(member -> member.getValue().isNull());
                return Reply.json(items);
            }
            if (query.isSelectType() || query.isAskType()) {
                boolean ask = query.isAskType();
                boolean askResult = ask && execution.execAsk();
                if (accept.contains("application/sparql-results+xml")) {
                    if (ask) ResultSetFormatter.outputAsXML(out, askResult); else ResultSetFormatter.outputAsXML(out, execution.execSelect());
                    return new Reply("application/sparql-results+xml", out.toByteArray());
                }
                if (accept.contains("text/csv")) {
                    if (ask) ResultSetFormatter.outputAsCSV(out, askResult); else ResultSetFormatter.outputAsCSV(out, execution.execSelect());
                    return new Reply("text/csv", out.toByteArray());
                }
                if (accept.contains("text/tab-separated-values")) {
                    if (ask) ResultSetFormatter.outputAsTSV(out, askResult); else ResultSetFormatter.outputAsTSV(out, execution.execSelect());
                    return new Reply("text/tab-separated-values", out.toByteArray());
                }
                if (ask) ResultSetFormatter.outputAsJSON(out, askResult); else ResultSetFormatter.outputAsJSON(out, execution.execSelect());
                return new Reply("application/sparql-results+json", out.toByteArray());
            }
            Model model = query.isConstructType() ? execution.execConstruct() : execution.execDescribe();
            if (accept.contains("application/rdf+xml")) {
                RDFDataMgr.write(out, model, Lang.RDFXML);
                return new Reply("application/rdf+xml", out.toByteArray());
            }
            RDFDataMgr.write(out, model, Lang.N3);
            return new Reply("text/rdf+n3", out.toByteArray());
        }
    }

    // ---- graphNodePath

    Reply graphNodePath(HttpExchange exchange, String body) {
        Set<Long> sent = new HashSet<>();
        if ("GET".equalsIgnoreCase(exchange.getRequestMethod())) {
            String nodeId = first(parameters(exchange.getRequestURI().getRawQuery()), "nodeId");
            if (nodeId == null)
                throw new IllegalArgumentException("nodeId is required");
            return Reply.json(path(Long.parseLong(nodeId), sent));
        }
        JsonArray paths = new JsonArray();
        for (JsonValue id : JSON.parseAny(body).getAsArray())
            paths.add(path(id.getAsNumber().value().longValue(), sent));
        return Reply.json(paths);
    }

    /** The node and its containers, innermost first. */
    JsonArray path(long nodeId, Set<Long> sent) {
        JsonArray path = new JsonArray();
        Set<Long> seen = new HashSet<>();
        Long id = nodeId;
        while (id != null && seen.add(id)) {
            if (sent.contains(id)) {
                path.add(id);
                break;
            }
            Node node = node(id);
            path.add(describe(node, id));
            sent.add(id);
            id = null;
            Iterator<Triple> containers = graph.find(Node.ANY, CONTAINS, node);
            while (containers.hasNext() && id == null)
                id = nodeIdOf(containers.next().getSubject());
        }
        return path;
    }

    JsonObject describe(Node node, long id) {
        JsonObject object = new JsonObject();
        object.put("nodeId", id);
        Iterator<Triple> types = graph.find(node, RDF.type.asNode(), Node.ANY);
        while (types.hasNext()) {
            Node type = types.next().getObject();
            if (type.isURI() && type.getURI().startsWith(AL) && !type.getURI().startsWith(ALN)) {
                object.put("rdfType", type.getURI().substring(AL.length()));
                break;
            }
        }
        Node name = literal(node, NAME);
        if (name != null)
            object.put("name", name.getLiteralLexicalForm());
        Node localKey = literal(node, LOCAL_KEY);
        if (localKey != null)
            object.put("localKey", Long.parseLong(localKey.getLiteralLexicalForm()));
        Node guid = literal(node, ID);
        if (guid != null)
            object.put("id", guid.getLiteralLexicalForm());
        return object;
    }

    Node literal(Node subject, Node predicate) {
        Iterator<Triple> found = graph.find(subject, predicate, Node.ANY);
        while (found.hasNext()) {
            Node object = found.next().getObject();
            if (object.isLiteral())
                return object;
        }
        return null;
    }

    // ---- shortestPath

    /**
     * Breadth-first over the given predicates, from the start node forward to the end node, else from the end
     * node forward to the start node (its callers give the two in either order); the nodes in flow order.
     */
    Reply shortestPath(HttpExchange exchange, String body) {
        Map<String, List<String>> parameters = parameters(exchange.getRequestURI().getRawQuery());
        String start = first(parameters, "startNodeId");
        String end = first(parameters, "endNodeId");
        if (start == null || end == null)
            throw new IllegalArgumentException("startNodeId and endNodeId are required");
        List<Node> predicates = new ArrayList<>();
        for (String uri : parameters.getOrDefault("predicateUri", List.of()))
            predicates.add(NodeFactory.createURI(uri));

        long startId = Long.parseLong(start), endId = Long.parseLong(end);
        JsonArray path = path(startId, endId, predicates);
        return Reply.json(path.isEmpty() ? path(endId, startId, predicates) : path);
    }

    JsonArray path(long startId, long endId, List<Node> predicates) {
        Map<Long, Long> previous = new HashMap<>();
        previous.put(startId, startId);
        ArrayDeque<Long> queue = new ArrayDeque<>();
        queue.add(startId);
        while (!queue.isEmpty() && !previous.containsKey(endId)) {
            long id = queue.poll();
            for (Node predicate : predicates) {
                Iterator<Triple> edges = graph.find(node(id), predicate, Node.ANY);
                while (edges.hasNext()) {
                    Long next = nodeIdOf(edges.next().getObject());
                    if (next != null && !previous.containsKey(next)) {
                        previous.put(next, id);
                        queue.add(next);
                    }
                }
            }
        }

        JsonArray path = new JsonArray();
        if (previous.containsKey(endId)) {
            ArrayDeque<Long> ids = new ArrayDeque<>();
            for (long id = endId; ; id = previous.get(id)) {
                ids.addFirst(id);
                if (id == startId)
                    break;
            }
            for (long id : ids)
                path.add(id);
        }
        return path;
    }

    // ---- helpers

    static Node node(long id) {
        return NodeFactory.createURI(ALN + id);
    }

    static Long nodeIdOf(Node node) {
        if (!node.isURI() || !node.getURI().startsWith(ALN))
            return null;
        try {
            return Long.parseLong(node.getURI().substring(ALN.length()));
        } catch (NumberFormatException e) {
            return null;
        }
    }

    static Map<String, List<String>> parameters(String raw) {
        Map<String, List<String>> parameters = new HashMap<>();
        if (raw == null || raw.isEmpty())
            return parameters;
        for (String pair : raw.split("&")) {
            int eq = pair.indexOf('=');
            String key = URLDecoder.decode(eq < 0 ? pair : pair.substring(0, eq), StandardCharsets.UTF_8);
            String value = eq < 0 ? "" : URLDecoder.decode(pair.substring(eq + 1), StandardCharsets.UTF_8);
            parameters.computeIfAbsent(key, k -> new ArrayList<>()).add(value);
        }
        return parameters;
    }

    static String first(Map<String, List<String>> parameters, String key) {
        List<String> values = parameters.get(key);
        return values == null || values.isEmpty() ? null : values.get(0);
    }
}
