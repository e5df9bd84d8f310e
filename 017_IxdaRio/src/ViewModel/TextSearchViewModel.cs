/*
 * Turns a search string into a filter for collection views. Setting FilterText builds one
 * Object-to-Boolean function and exposes it as an F# function, a Predicate, a FilterEventHandler
 * and the Filter and FilterEvent methods, so a view can hook whichever form it needs. The
 * text-specific test comes from filterGenerator, and any exception it throws for an item is caught
 * so one bad item does not break filtering. After each change, property notifications are raised
 * and FilterUpdated fires with this instance.
 */
using System;
using System.Windows.Data;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Serilog;

namespace IxdaRio.ViewModel
{
    [Serializable]
    public class TextSearchViewModel : ViewModel
    {
        // fields
        internal ILogger logger;
        internal FSharpFunc<String, FSharpFunc<Object, Boolean>> filterGenerator;
        internal FSharpEvent<TextSearchViewModel> filterUpdated;
        internal Int32 loggedErrorCount;
        internal String filterText;
        internal FSharpFunc<Object, Boolean> filterLambda;
        internal Predicate<Object> filterPredicate;
        internal FilterEventHandler filterEventHandler;

        // properties
        public String FilterText {
            get => this.filterText;
            set {
                if (this.SetAndThen(ref this.filterText, value, "FilterText")) {
                    // update fields
                    if (String.IsNullOrEmpty(this.filterText)) {
                        // Empty or null text accepts every item without calling filterGenerator at
                        // all.
                        this.filterLambda = FSharpFunc<Object, Boolean>.FromConverter(input =>
                            true);
                    } else {
                        // filterGenerator runs once per text change, and the function it returns
                        // is reused for every item.
                        var tmp = this.filterGenerator
                            .Invoke(this.filterText);

                        this.filterLambda = FSharpFunc<Object, Boolean>.FromConverter(input =>
                            // wrap filter function application in exception handler
                            this.tryCatchFilter(
                                tmp,
                                input
                            ));
                    }
                    // These delegates read filterLambda at call time rather than capturing the
                    // current function, so they keep following later assignments.
                    this.filterPredicate = input =>
                        this.filterLambda.Invoke(input);
                    this.filterEventHandler = (sender, e) =>
                        e.Accepted = this.filterLambda.Invoke(e.Item);
                    // Filter is the name of the method; it is announced so bindings re-read it
                    // along with the three properties.
                    this.OnPropertiesChanged("Filter", "FilterLambda", "FilterPredicate", "FilterEventHandler");
                    // Fires after the notifications, so subscribers see the new filter already in
                    // place.
                    this.filterUpdated.Trigger(this);
                }
            }
        }
        public FSharpFunc<Object, Boolean> FilterLambda {
            get =>
                this.filterLambda;
        }
        public Predicate<Object> FilterPredicate {
            get =>
                this.filterPredicate;
        }
        public FilterEventHandler FilterEventHandler {
            get =>
                this.filterEventHandler;
        }

        // public instance methods
        public void FilterEvent(Object sender, FilterEventArgs e) {
            e.Accepted = this.filterLambda
                .Invoke(e.Item);
        }
        public Boolean Filter(Object cand) =>
            this.filterLambda.Invoke(cand);
        public IEvent<FSharpHandler<TextSearchViewModel>, TextSearchViewModel> FilterUpdated =>
            this.filterUpdated.Publish;

        // private instance methods
        internal Boolean accept(Object _arg1) =>
            true;
        [CompilationArgumentCounts(new Int32[] { 1, 1 })]
        internal Boolean tryCatchFilter(FSharpFunc<Object, Boolean> filter, Object input) {
            Boolean result;
            try {
                result = filter.Invoke(input);
            } catch (Exception e) {
                // Only the first three failures are logged, while the count is 0, 1 and 2; later
                // failures are not logged.
                if (this.loggedErrorCount < 3) {
                    logger.Warning(e, "First-time error in text search view model filtering.");
                    this.loggedErrorCount++;
                }
                // An item whose filter throws is treated as a match and stays visible.
                result = true;
            }
            return result;
        }
    }
}
