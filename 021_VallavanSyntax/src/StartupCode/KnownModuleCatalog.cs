/*
 * Builds, once per process, a fixed catalogue of module records, each holding a Guid id, a
 * publisher name and a module name. The static constructor turns a literal array into an immutable
 * F# list, snapshots two lists held by KnownModules, and walks KnownModules' list cells to add
 * each head to KnownModules.ModulesByIdLookup. It then wraps that dictionary in a read-only view
 * and fetches five modules by hard-coded ids through KnownModules.ModulesById. The constructor
 * both reads and writes fields of KnownModules, so those fields are state that the two classes
 * share. Each step reads what an earlier one left there.
 */
using System;
using System.Collections.Generic;

namespace Vallavan.Syntax.StartupCode
{
  /// <summary>
  /// Catalogue of known modules, keyed by id. All state is built once, in the static constructor.
  /// The runtime runs that constructor on first use of any member of this class, and only once,
  /// even when several threads arrive together. If any step in it throws, that access and every
  /// later one raise TypeInitializationException. So one bad seed entry makes the whole catalogue
  /// unusable; it is not simply left out.
  /// </summary>
  internal static class KnownModuleCatalog
  {
    /// <summary>
    /// Immutable F# list of every seeded module, in the order written in the constructor. Names are
    /// not unique. "M1" appears under two publishers and several times under "Default publisher",
    /// and "Application" appears twice. Identify a module by its id, never by its name alone.
    /// </summary>
    internal static readonly global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.KnownModule> SeedModules;

    /// <summary>
    /// Read-only view over the id lookup filled in the constructor. Callers can read through it but
    /// cannot add or remove entries. Its indexer throws KeyNotFoundException for an unknown id, so
    /// use TryGetValue for ids that come from analysed input.
    /// </summary>
    internal static readonly global::System.Collections.ObjectModel.ReadOnlyDictionary<global::System.Guid, global::Vallavan.Syntax.KnownModule> ModulesById;

    /// <summary>
    /// The constructor creates this as a new, empty Dictionary before the list walk begins. Being
    /// readonly fixes only which dictionary the field refers to once type initialization ends;
    /// entries can still be added or removed through it. It is a plain Dictionary, not the
    /// read-only view that ModulesById exposes. Its indexer throws KeyNotFoundException for an
    /// absent Guid, while TryGetValue returns false and leaves the out value at its default.
    /// </summary>
    internal static readonly global::System.Collections.Generic.Dictionary<global::System.Guid, global::Vallavan.Syntax.KnownModule> ModuleIndex;

    /// <summary>
    /// The constructor assigns this once from KnownModules.All, so it holds whatever list reference
    /// that field had when the constructor reached that line. Unlike most fields here it is not
    /// readonly, so code in the assembly can rebind it later. Rebinding changes only this field and
    /// leaves KnownModules.All alone. F# lists are immutable, so a reader that already holds the
    /// old reference keeps seeing the same elements in the same order.
    /// </summary>
    internal static global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.KnownModule> AllModules;

    /// <summary>
    /// Holds the tail of KnownModules.OverrideModules as it was before the walk moved that field
    /// on, which is every cell after the starting head. For a starting list [a; b; c] this is [b;
    /// c], and for [a] it is the empty list. For an empty starting list TailOrNull gives null, so
    /// this field can be null rather than empty; check before enumerating. It is not readonly, and
    /// the walk does not update it.
    /// </summary>
    internal static global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.KnownModule> RemainingModules;

    /// <summary>
    /// This field and the four below are resolved by id once, during type initialization. Code that
    /// needs one of these modules can use the field and skip the lookup. They are readonly, so they
    /// keep the entry found at start-up for the life of the process.
    /// </summary>
    internal static readonly global::Vallavan.Syntax.KnownModule ArtificialModule;

    /// <summary>
    /// Holds the "Microsoft" / "System" seed entry, taken from the lookup by its Guid. Reading this
    /// field, or any other static member, runs the static constructor if it has not run yet. So the
    /// first access builds the whole catalogue, all five fixed lookups included, and any failure
    /// during that build surfaces at that access.
    /// </summary>
    internal static readonly global::Vallavan.Syntax.KnownModule SystemModule;

    /// <summary>
    /// Resolved by 63ca2fa4-…, the "Microsoft" / "System Application" seed entry. Two other seeds
    /// start with the same text, "System Application Test" (0d60b215-…) and "System Application
    /// Test Library" (9856ae4f-…). A prefix or contains match on the name would hit all three, so
    /// only the id tells them apart.
    /// </summary>
    internal static readonly global::Vallavan.Syntax.KnownModule SystemApplicationModule;

    /// <summary>
    /// Resolved by 437dbf0e-…, the "Microsoft" / "Base Application" seed entry. A "Default
    /// publisher" seed is named "base" (2f0f13e6-…) and a "Vallavan" seed is named
    /// "tableextension.base". A case-insensitive or partial match on the word base would reach
    /// those too, so the id, not the name, fixes which record this field holds.
    /// </summary>
    internal static readonly global::Vallavan.Syntax.KnownModule BaseApplicationModule;

    /// <summary>
    /// Holds the "Application" entry published by "Microsoft", not the "Default publisher" entry
    /// that has the same name.
    /// </summary>
    internal static readonly global::Vallavan.Syntax.KnownModule ApplicationModule;

    /// <summary>
    /// Starts at 0, the default for a static int, because the static constructor never assigns it.
    /// It is not readonly, so unlike the resolved module fields its value can change after type
    /// initialization. In the default unchecked context, incrementing past int.MaxValue wraps to
    /// int.MinValue instead of throwing.
    /// </summary>
    internal static int Counter;

    /// <summary>
    /// The steps depend on their order. The seed list is built first, then the id lookup is filled,
    /// then it is wrapped read-only, and then the five fixed modules are fetched. Those fetches
    /// index into the filled lookup, so moving them earlier makes them throw and fails the type
    /// initializer.
    /// </summary>
    static KnownModuleCatalog()
    {
      // Each entry is (id, publisher, name). new Guid(string) throws FormatException on a
      // malformed id, which fails the type initializer. Parsing ignores letter case, so "A2CC…"
      // and "a2cc…" are the same key. Ids must be unique across the whole list because they become
      // dictionary keys. Several ids differ in a single place: 1df65fe8-… and 2df65fe8-…,
      // 6412fcdf-… and 7412fcdf-…, 7c031b95-…-bf98-… and 7c031b95-…-bf99-…, and 92d4de35-,
      // aa54de35- and bb84de35-…, which share every group after the first. Check the neighbours
      // when editing by hand. Entries read in ordinal order of publisher, then name. Lookups by id
      // do not depend on that order. List.ofArray builds a new list from the array, and the array
      // itself is not kept.
      SeedModules = global::Microsoft.FSharp.Collections.ListModule.OfArray(new global::Vallavan.Syntax.KnownModule[]
      {
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("92c2d8e8-e1aa-4aad-a7bf-ad8c5d64098f"), "Default publisher", "ALProject13"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("7d083a08-9042-42fc-81f5-858cd74d82c2"), "Default publisher", "Application"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("49555500-e1ac-4173-bf1e-a8a3e80cfaa7"), "Default publisher", "M1"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("5467b274-371a-4321-aac0-dacdeed30f92"), "Default publisher", "M1"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("60fb896b-6914-4169-85a3-dcb2aded34da"), "Default publisher", "M1"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("8f5007a4-e130-4749-a439-bdca8d8c5a6f"), "Default publisher", "M1"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("9a34ad89-8bd2-478a-ace9-0928c96b5731"), "Default publisher", "M1"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("e359a7f6-8211-49d6-a4e9-f6577b0ca4db"), "Default publisher", "M1"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("f560337d-9919-4600-ae33-035e6f1d43eb"), "Default publisher", "M1"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("2267b274-371a-4321-aac0-dacdeed30f22"), "Default publisher", "M2"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("3de1a851-1a46-4184-b1d3-df4989ba60d6"), "Default publisher", "M2"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("449ac933-9d18-4b3d-adce-cfc121beb913"), "Default publisher", "M2"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("49882936-46c2-458b-bcd1-2b087f5efde8"), "Default publisher", "M2"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("542fc72a-78be-4759-88ca-78bf37e8b720"), "Default publisher", "M2"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("698235d6-c527-41d4-b2ed-d3af608edbc7"), "Default publisher", "M2"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("ec4e52c4-4535-40b2-a0e3-4608cffe2cb8"), "Default publisher", "M2"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("f30d54b5-aa59-475e-ad0f-355a37df70af"), "Default publisher", "M2"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("6dcf007c-67d0-43a0-ace8-6bbc5fec8e2a"), "Default publisher", "M3"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("4f781b4c-d4c6-4937-9d00-10a4579a6e3f"), "Default publisher", "P1"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("c932b068-ec08-4885-be28-f42ed3809094"), "Default publisher", "P2"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("03f2a823-d474-423b-a0b7-b8d6b92f7f6c"), "Default publisher", "P3"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("9b9c8633-af04-4b80-b8ca-014b8cfaf0d6"), "Default publisher", "P4"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("e6533725-010f-49e6-9046-d36993b41b5e"), "Default publisher", "P5"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("1df65fe8-87d9-40f2-975a-2825d98d3997"), "Default publisher", "Pakke1"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("2df65fe8-87d9-40f2-975a-2825d98d3997"), "Default publisher", "Pakke2"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("06aeafe4-558c-4dc2-875e-a6ced9ec652e"), "Default publisher", "W1"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("be874dfe-39fb-4091-a2bd-2c7b2fa56083"), "Default publisher", "W1"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("c81587e3-03ef-4db9-8700-78f6b3b53947"), "Default publisher", "W1"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("23f8eabf-28c5-4bb9-89e5-1c0060946bfc"), "Default publisher", "W1"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("1ecf04c3-9feb-4219-ab43-ce146f2228ac"), "Default publisher", "W1"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("443fb79d-cb1a-41a7-a790-3550e99e9a0c"), "Default publisher", "W1"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("45eb8533-24c0-4062-96bf-c7e1ad999405"), "Default publisher", "W1"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("63924072-834d-4e5f-9d37-17a28076bf87"), "Default publisher", "W1"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("70dff05b-0a0f-4f60-98a5-e21439a00e22"), "Default publisher", "W1"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("7ee966c4-9eb8-4939-9723-02e5a01654fa"), "Default publisher", "W1"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("8f788ce9-fd1f-4db6-acc1-50c7cb6d2a63"), "Default publisher", "W1"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("d49fa74e-ca3f-4179-8a81-2cbcd81bffcf"), "Default publisher", "W1"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("d7d98c79-4e10-4d20-afc7-64a3947e9462"), "Default publisher", "W1"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("e7b95481-c965-4f40-b607-29586ab675f6"), "Default publisher", "W1"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("fab1b0f0-3ecc-40a6-8bd1-24e5c1ad762d"), "Default publisher", "W1"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("fcecef49-50c0-4d61-909e-176f0085d1e2"), "Default publisher", "W1"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("fdbeb15f-e456-41f0-a31d-b6f58a1fac85"), "Default publisher", "W1"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("1bebfc70-5edd-43a1-b6a7-c48fbb0677ab"), "Default publisher", "W2"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("25923fb5-44f7-4590-b4c5-2e3af4bfeebc"), "Default publisher", "W2"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("2dcd98ae-bafa-4c2e-9fb1-3f22a11a315c"), "Default publisher", "W2"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("533a68ac-4eaf-445d-96fa-ab9a2b1d612c"), "Default publisher", "W2"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("f6ebda08-19f9-48f2-b4b6-31ebb2fda17e"), "Default publisher", "W2"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("2f0f13e6-f84b-4676-8f6e-c7b6089eb921"), "Default publisher", "base"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("6abcf0e7-c96f-4cbf-93cd-951751bc6fd3"), "Default publisher", "complex-return-type-multi-level-usages"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("aeb9efcb-6898-41b4-afa2-bd6d52783be2"), "Default publisher", "complex-return-types-resolution"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("39a14a2e-6e06-4f74-825c-1ba2df6c27c0"), "Default publisher", "controladdin-resolution"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("f4d82156-e2bc-4029-a83b-11f68eddacdb"), "Default publisher", "dotnet-type-resolution"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("93e432aa-7068-4ab0-bdd7-2b2be33e1ec9"), "Default publisher", "enumvalue-multi"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("2230e5ec-8a9f-45bc-8081-ee09a19a69a4"), "Default publisher", "event-subscriber-procedure-usages"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("92d4de35-c1ab-4155-8932-ba4f89a2f084"), "Default publisher", "ext"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("a05141aa-f243-4fe6-b611-a9013a8f44a0"), "Default publisher", "field-assign-usages"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("7d187718-aa6d-49a7-a8cb-3c824e1f907e"), "Default publisher", "implicit-not-local-resolution"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("cb897a8a-d919-4563-b3ab-86986fae42d5"), "Default publisher", "implicit-rec-onrun-resolution"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("fdc2ef51-a4c9-47ce-a61d-70dd018daf9c"), "Default publisher", "overloaded-name-resolution"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("4d60a3dc-f97f-4ba0-a1a2-f452734acf12"), "Default publisher", "page-currpage-function-resolution"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("6412fcdf-eca1-4378-bc93-5465481c4a58"), "Default publisher", "page-namespace-resolution"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("9ec670d6-1af2-42f8-9549-6834a06952c0"), "Default publisher", "page-part-resolution"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("8b89bb12-faf7-4536-a42b-1ac995c594e5"), "Default publisher", "profile"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("1edbc507-a3e7-4921-b41b-300f3d37ebcb"), "Default publisher", "query-column-usages"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("908b104c-358d-440f-bbf6-67628bcd9528"), "Default publisher", "query-dataitemlink"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("5c629aad-c468-426f-9baa-0119225fac4a"), "Default publisher", "report-dataitem-field-resolution"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("c4d45f61-123c-4803-b407-bafc65baa98b"), "Default publisher", "symbol-parsing"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("46fa1a97-c33a-4b53-ad7f-904afa463456"), "Default publisher", "table-relation-resolution"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("002eb956-f9fa-4bca-8b48-19abf84e7817"), "Default publisher", "type-of-enum-types"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("7412fcdf-eca1-4378-bc93-5465481c4a58"), "Default publisher", "variable-resolution"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("16319982-4995-4fb1-8fb2-2b1e13773e3b"), "Microsoft", "AMC Banking 365 Fundamentals"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("a2cc2ef8-949f-43d4-45b8-10bd6f8bc62c"), "Microsoft", "API Reports - Finance"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("e7320ebb-08b3-4406-b1ec-b4927d3e280b"), "Microsoft", "Any"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("c1335042-3002-4257-bf8a-75c898ccb1b8"), "Microsoft", "Application"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("a41b0c3e-bf1c-4c97-ad1b-b430a3933ada"), "Microsoft", "Audit File Export"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("5e327e42-4ec3-4667-8d20-cccd38f867c6"), "Microsoft", "Audit File Export Tests"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("437dbf0e-84ff-417a-965d-ed2bb9650972"), "Microsoft", "Base Application"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("0846d207-5dec-4c1b-afd8-6a25e1e14b9d"), "Microsoft", "Base64 Convert"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("0242c240-2336-450f-9678-2f13f4ce9a6e"), "Microsoft", "Basic Experience"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("9d71307c-b6e4-4a16-b5ca-6d1314bd3ee2"), "Microsoft", "BuildTools"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("6992416f-3f39-4d3c-8242-3fff61350bea"), "Microsoft", "Business Central Cloud Migration - Previous Release"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("57623bfa-0559-4bc2-ae1c-0979c29fc8d1"), "Microsoft", "Business Central Cloud Migration API"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("334ef79e-547e-4631-8ba1-7a7f18e14de6"), "Microsoft", "Business Central Intelligent Cloud"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("3d5b2137-eeeb-4014-8489-41d37f8fd4c3"), "Microsoft", "C5 2012 Data Migration"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("c512d720-63b9-4b26-b062-a0c09b4ed322"), "Microsoft", "Company Hub"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("5a0b41e9-7a42-4123-d521-2265186cfb31"), "Microsoft", "Contoso Coffee Demo Dataset"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("5b0b41a1-7b42-1134-a521-2265186cfb33"), "Microsoft", "Contoso Coffee Demo Dataset (DK)"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("6813edab-d08b-4d30-a119-11f984e06669"), "Microsoft", "Czech language (Czechia)"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("40d64215-8abc-4d96-87dc-2894e5431115"), "Microsoft", "DK Core"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("bdbd8422-02d6-4b5f-9a35-948c5700a436"), "Microsoft", "Danish language (Denmark)"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("7819d79d-feea-4f09-bbed-5bbaca4bf323"), "Microsoft", "Data Archive"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("c0146fcd-d0fe-4eec-8857-8a66551d010d"), "Microsoft", "Data Archive Tests"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("370dcef7-9c6d-4a32-94b1-754230578672"), "Microsoft", "Data Classification"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("ac14293f-1eb7-4a7b-9936-b280da31970b"), "Microsoft", "Data Search"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("c0146a0a-d0fe-4eec-8857-8a66551d010d"), "Microsoft", "Data Search Tests"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("3f63a3de-6597-4097-9f34-b0ff7f92e6b0"), "Microsoft", "DemoTool"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("7e3b999e-1182-45d2-8b82-d5127ddba9b2"), "Microsoft", "DotNet Aliases"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("fbc91b81-1986-420f-9dd4-c41b381364ab"), "Microsoft", "Dutch language (Belgium)"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("499ec319-ef73-463a-8d31-d66a58e2325a"), "Microsoft", "Dutch language (Netherlands)"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("08d69832-9231-429e-be2c-8bab2c96905b"), "Microsoft", "Email - Current User Connector"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("ac0b4daa-f46f-42ef-9468-6b623298e36b"), "Microsoft", "Email - Current User Connector Tests"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("aceb66c8-472e-437c-81d3-27e6c07d0f14"), "Microsoft", "Email - Microsoft 365 Connector"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("c436fd91-e29f-406c-b91f-33cd176ca9be"), "Microsoft", "Email - Microsoft 365 Connector Tests"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("e6328152-bb29-4664-9dae-3bc7eaae1fd8"), "Microsoft", "Email - Outlook REST API"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("8fc50dfb-d338-4fd9-9499-5e44cc8cbf50"), "Microsoft", "Email - SMTP API"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("51493bda-1ba4-46dc-a72e-65eadc0e63b1"), "Microsoft", "Email - SMTP API Test Library"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("b300f707-59e0-4ce4-9770-85b3965a1d11"), "Microsoft", "Email - SMTP API Tests"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("68e13fa3-217a-4be0-9141-99e5bf0ca818"), "Microsoft", "Email - SMTP Connector"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("725ef69c-e9f2-4dfb-8170-0faedcd52a5b"), "Microsoft", "Email - SMTP Connector Tests"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("1732e878-cee4-4787-9456-05f25f4118da"), "Microsoft", "English language (Australia)"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("fe2381dc-81ce-4d36-9107-6aae586a6720"), "Microsoft", "English language (Canada)"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("3721d519-67eb-43ee-b55b-8a85c87c292d"), "Microsoft", "English language (New Zealand)"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("0c098979-eadd-452c-90b1-6fd183e95651"), "Microsoft", "English language (United Kingdom)"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("44a6a6d5-4478-4f1e-a94e-421407fc122c"), "Microsoft", "English language (United States)"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("2673d810-273e-402f-9093-2eaef7e03b83"), "Microsoft", "Environment Information"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("2a89f298-7ffd-44a5-a7ce-e08dac98abce"), "Microsoft", "Essential Business Headlines"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("75d80607-b974-4b20-bac2-d9ab5b1e44e2"), "Microsoft", "Essential Business Headlines Test"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("f8555f70-8cfe-46a2-b961-444c8af4cf4f"), "Microsoft", "Finnish language (Finland)"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("cb8f8fd2-7704-470a-bc12-40ff71ee6a30"), "Microsoft", "French language (Belgium)"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("5363109d-5605-4580-9cb7-5b577d00bbb2"), "Microsoft", "French language (Canada)"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("c75a45c6-4e83-46e1-b17b-48c6506c19f3"), "Microsoft", "French language (France)"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("865bb488-eec0-4d05-b196-258fd1ff8363"), "Microsoft", "French language (Switzerland)"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("3a66faf9-4111-4ec3-be7e-7ca33e9421a0"), "Microsoft", "German language (Austria)"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("e2d4cb5e-9120-4a92-824d-2e1e5dc1a699"), "Microsoft", "German language (Germany)"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("4e7ce29d-c973-4e89-8230-5e13b26ce9fb"), "Microsoft", "German language (Switzerland)"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("2ed02040-0300-4d64-b8c5-a48d09dddfc6"), "Microsoft", "Icelandic language (Iceland)"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("58623bfa-0559-4bc2-ae1c-0979c29fd9e0"), "Microsoft", "Intelligent Cloud Base"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("70912191-3c4c-49fc-a1de-bc6ea1ac9da6"), "Microsoft", "Intrastat Core"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("f4d9555a-a512-45de-a6d6-27a8b6077139"), "Microsoft", "Intrastat Core Tests"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("51ba3799-d76c-4cf0-afd3-e2c2f6c0576b"), "Microsoft", "Italian language (Italy)"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("a5d61952-f432-4ee6-8686-e8aa5d3dedc0"), "Microsoft", "Italian language (Switzerland)"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("5c36f279-480c-451b-b513-c1af8cfb0744"), "Microsoft", "Language"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("3d5b2137-efeb-4014-8489-41d37f8fd4c3"), "Microsoft", "Late Payment Prediction"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("95c9860d-6770-4f5a-9d74-e9636f628299"), "Microsoft", "Late Payment Prediction Tests"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("3e66e11e-b732-462d-ab82-09a8f710504c"), "Microsoft", "Library - No Transactions"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("dd0be2ea-f733-4d65-bb34-a28f4624fb14"), "Microsoft", "Library Assert"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("b5034210-b258-4983-8858-f5cbfd54cb35"), "Microsoft", "Library Outlook REST API"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("5095f467-0a01-4b99-99d1-9ff1237d286f"), "Microsoft", "Library Variable Storage"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("fd3d0b8e-61fa-4f87-b2fc-c4a1f3e53a63"), "Microsoft", "Math"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("ce917438-506c-4724-9b01-13c1b860e851"), "Microsoft", "Microsoft Pay Payments"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("cc85911b-390d-42d5-b4bb-1ec519019a30"), "Microsoft", "Norwegian language (Norway)"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("ac762be1-e90f-4a72-b519-612a5e3ddc2e"), "Microsoft", "OIOUBL"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("8ac0f4d5-2f64-438c-8441-3cabccd78edc"), "Microsoft", "OnPrem Permissions"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("e19f226a-3658-49d1-a8cb-e9e9b0fef27b"), "Microsoft", "OnPrem Permissions Test"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("38bef445-b51b-4f6c-bd33-1eb4b46e7b07"), "Microsoft", "PayPal Payments Standard Tests"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("d09fa965-9a2a-424d-b704-69f3b54ed0ce"), "Microsoft", "Payment Links to PayPal"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("644f7e5b-a81c-408a-aaa2-766e655a80a3"), "Microsoft", "Payment and Reconciliation Formats (DK)"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("a3c8a6e2-834a-4e73-b1f1-79e76b652659"), "Microsoft", "Payroll Data Import Definitions (DK)"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("75f1590f-55c5-4501-ae63-bada5534e852"), "Microsoft", "Performance Toolkit"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("75f1590f-55c5-4501-ae63-bada5504e852"), "Microsoft", "Performance Toolkit Samples"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("3556cc45-5df4-46aa-8162-058cb6fea4f0"), "Microsoft", "Performance Toolkit Tests"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("40860557-a18d-42ad-aecb-22b7dd80dc80"), "Microsoft", "Permissions Mock"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("21fac4db-4559-4aa8-a2bf-d08469614599"), "Microsoft", "Prevent Metadata Updates Library"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("a53a4bb0-aa53-8ff8-77d6-fe3388db0eb8"), "Microsoft", "Recommended Apps"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("4b1cbbc7-a6fd-442c-87b1-60b1d2b059d7"), "Microsoft", "Recommended Apps Tests"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("cda5ad98-6726-4b70-a909-04d33c948314"), "Microsoft", "Report Layouts Tests"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("80e80fa9-7100-4885-852c-ac6b053298dd"), "Microsoft", "Russian language (Russia)"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("c526b3e9-b8ca-4683-81ba-fcd5f6b1472a"), "Microsoft", "Sales and Inventory Forecast"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("cbb50af4-5f42-4b8d-a2dc-1afc5034411d"), "Microsoft", "Sales and Inventory Forecast Tests"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("8c972578-fe72-4aa5-ae51-cc5575fef2ea"), "Microsoft", "Send To Email Printer"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("e97bbbc7-16b6-470b-9428-376baa778970"), "Microsoft", "Send remittance advice by email"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("1a023056-d6fe-41af-a16e-da7d678cf266"), "Microsoft", "Server Settings"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("e2ae191d-8829-44c3-a373-3749a2742d4d"), "Microsoft", "Service Declaration"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("bd16d8dd-8faf-45d3-b733-3ddc6b9cfabf"), "Microsoft", "Service Declaration Tests"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("ec255f57-31d0-4ca2-b751-f2fa7c745abb"), "Microsoft", "Shopify Connector"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("32f586f0-69fd-41bb-8e97-98c869856360"), "Microsoft", "Shopify Connector Test"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("79b1a79a-2f66-4736-bc1b-8abb3537eb51"), "Microsoft", "Simplified Bank Statement Import"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("fdf552ef-df0f-4caa-9a40-4b13b527e510"), "Microsoft", "Simplified Bank Statement Import Test"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("9e737fc0-589a-436f-8b2f-0f27da2d2afd"), "Microsoft", "Spanish language (Mexico)"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("aefe4506-6a2f-4ce4-8ba3-2c87dbc26f53"), "Microsoft", "Spanish language (Spain)"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("ea130081-c669-460f-a5f4-5dde14f03131"), "Microsoft", "Statistical Accounts"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("f963cb1a-e16e-48af-b3fd-c0dd695d0998"), "Microsoft", "Statistical Accounts Test"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("ae1f0b7f-1ae3-4ca1-aeba-adc431cc12f9"), "Microsoft", "Swedish language (Sweden)"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("8874ed3a-0643-4247-9ced-7a7002f7135d"), "Microsoft", "System"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("63ca2fa4-4f03-4f2b-a480-172fef340d3f"), "Microsoft", "System Application"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("0d60b215-6ee1-4789-8e53-866cfa50c23c"), "Microsoft", "System Application Test"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("9856ae4f-d1a7-46ef-89bb-6ef056398228"), "Microsoft", "System Application Test Library"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("2c97db9b-4aef-41e2-aa3e-03fa892c6815"), "Microsoft", "Tax File Formats (DK)"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("23de40a6-dfe8-4f80-80db-d70f83ce8caf"), "Microsoft", "Test Runner"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("538ca7e3-4f69-4123-b21f-97e764d396f3"), "Microsoft", "TestRunner-Internal"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("1fb2e583-f2c3-4484-a8d4-387e3adce46d"), "Microsoft", "Tests-Bank"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("155bc500-e420-4113-803e-7aa8e8eea112"), "Microsoft", "Tests-CRM integration"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("69837cc7-28e9-4db0-9a0f-6616f259c91a"), "Microsoft", "Tests-Cash Flow"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("16419195-5f01-494f-9b02-34363dade478"), "Microsoft", "Tests-Cost Accounting"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("85125fdc-eb14-4f16-8c5d-6e4589aceb1d"), "Microsoft", "Tests-Data Exchange"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("6d9b6d22-97e0-4774-982a-2097fd660f97"), "Microsoft", "Tests-Dimension"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("f19ff748-0eb7-45e0-bac1-a79ff422c4bc"), "Microsoft", "Tests-DotNet-Internal"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("fa3e2564-a39e-417f-9be6-c0dbe3d94069"), "Microsoft", "Tests-ERM"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("c81764a5-be79-4d50-ba3e-4ade02073780"), "Microsoft", "Tests-Fixed Asset"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("790cf8ce-f921-42a8-8c34-a0af2ddf6265"), "Microsoft", "Tests-General Journal"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("474a0e0a-d177-4c70-aae0-4ff674a04e74"), "Microsoft", "Tests-Graph"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("2b634ad5-63df-4a3c-9e35-e347f646e940"), "Microsoft", "Tests-Integration"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("1a424ad5-63df-4a3c-9e35-e347f644a831"), "Microsoft", "Tests-Integration-Internal"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("cc2187fe-1b59-4f29-8a75-76d76c88c6dc"), "Microsoft", "Tests-Invoicing"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("9bf23d52-8194-4857-8896-5e48b24493f6"), "Microsoft", "Tests-Job"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("bd6c6741-7734-4109-bf2d-db58545d482c"), "Microsoft", "Tests-Local"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("2a5ff629-58b0-48e8-9414-319055c49e8d"), "Microsoft", "Tests-MOCKSERVICETESTS-Internal"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("74e323c4-70a3-49ce-b18e-fe9ccaff01d3"), "Microsoft", "Tests-Marketing"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("4564dd2f-e8b2-41ff-9905-9d7a950475a5"), "Microsoft", "Tests-Misc"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("c49d9d12-1c94-4362-8bf7-3cce15be54dc"), "Microsoft", "Tests-Monitor Sensitive Fields"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("c75079ef-aa88-45c3-a2e0-e7df91ae2ff9"), "Microsoft", "Tests-NewObjects-Internal"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("07b9c47d-af8a-4066-9799-bb8eabe2f46d"), "Microsoft", "Tests-Performance-Internal"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("d94a0cee-f211-4941-b609-7c984f85ad03"), "Microsoft", "Tests-Permissions"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("e94328f1-bf57-43d3-a862-93d54f83a9d7"), "Microsoft", "Tests-Physical Inventory"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("fdddc5f1-3294-485f-aed1-0b798b6edd69"), "Microsoft", "Tests-Prepayment"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("7fe10be7-575f-4cce-957b-bcd0df8f9bd7"), "Microsoft", "Tests-Rapid Start"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("79447c3f-14b4-4c10-8779-03911f30ab26"), "Microsoft", "Tests-Report"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("0243a4ea-21b3-4fa8-ad70-9915a4400be0"), "Microsoft", "Tests-Resource"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("ab333b30-f600-4d0e-a519-73684ff42504"), "Microsoft", "Tests-Reverse"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("6f0b528b-a4de-4ccd-a948-d1350e228e4a"), "Microsoft", "Tests-SCM"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("5b061701-dae6-48cc-bc16-8c4761a2baf5"), "Microsoft", "Tests-SINGLESERVER"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("ff3a51e8-948c-42f8-9ff6-65128effe9d0"), "Microsoft", "Tests-SINGLESERVER-Internal"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("c9bea3a6-a9af-499f-b78a-130a42eceedd"), "Microsoft", "Tests-SMB"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("5d86850b-0d76-4eca-bd7b-951ad998e997"), "Microsoft", "Tests-TestLibraries"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("d0e99b97-089b-449f-a0f5-a2ab994dbfd7"), "Microsoft", "Tests-Upgrade"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("9cc7e87b-8ba9-4c23-82d4-8af3e919c84b"), "Microsoft", "Tests-User"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("0f0955b8-92e2-4ce2-a580-3c4583dde9ae"), "Microsoft", "Tests-VAT"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("c4795dd0-aee3-47cc-b020-2ee93a47d4c4"), "Microsoft", "Tests-Workflow"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("3ade8173-2cc2-4727-8c57-eb0754f70cdc"), "Microsoft", "Translation"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("7961e9dc-a8e5-49b1-839b-3a78803a4cb8"), "Microsoft", "Troubleshoot FA Ledger Entries"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("2654d7e7-9afd-4947-9e02-6bb8f3e0cd04"), "Microsoft", "Universal Print Integration"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("c56e3ef4-7ab0-4636-ae87-013a62f12213"), "Microsoft", "User Permissions"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("c50a4bf0-db51-4ad2-88d5-fe2287da0eb8"), "Microsoft", "VAT Group Management"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("3a0baab8-a5fc-433c-88b1-60b1d2b059d7"), "Microsoft", "VAT Group Management Tests"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("bae453ed-0fd8-4416-afdc-4b09db6c12c3"), "Microsoft", "WorldPay Payments Standard"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("8afe7b40-8c87-4beb-ada0-451d1761bf95"), "Microsoft", "_Exclude_APIV1_"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("8b6f7477-3589-44b7-b84f-d87f09bc764e"), "Microsoft", "_Exclude_APIV1_ Tests"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("10cb69d9-bc8a-4d27-970a-9e110e9db2a5"), "Microsoft", "_Exclude_APIV2_"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("b59379f5-36b3-4327-be62-c13dac9c87cf"), "Microsoft", "_Exclude_APIV2_ Tests"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("063b3ac9-c464-4899-96e0-70d5425854e4"), "Microsoft", "_Exclude_AnonymizedDataSharing_"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("7a129d06-5fd6-4fb6-b82b-0bf539c779d0"), "Microsoft", "_Exclude_Bank Deposits"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("55456f47-e1bc-4ed6-98a0-8336de116d00"), "Microsoft", "_Exclude_Bank Deposits Tests"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("6f2c034f-5ebe-4eae-b34c-90a0d4e87687"), "Microsoft", "_Exclude_Business_Events_"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("d65067bd-e0d4-4bab-a5c5-9c0eb94d8f88"), "Microsoft", "_Exclude_Business_Events_Test"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("8b3609cf-3947-44c3-9f20-ce6edc6da33f"), "Microsoft", "_Exclude_ClientAddIns_"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("16c26bda-5f9c-4a77-a17e-4835f06062c0"), "Microsoft", "_Exclude_Connectivity Apps"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("114e4e19-182b-42e2-b5a9-91d8b8ee8ce1"), "Microsoft", "_Exclude_Email Logging Using Graph API"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("bee0d27a-b577-4acc-9eca-6eb63b5f6029"), "Microsoft", "_Exclude_Email Logging Using Graph API Tests"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("a01864f8-9c3f-42f6-8328-8d7be1ce3e20"), "Microsoft", "_Exclude_Master_Data_Management"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("044e7b4c-db9b-43c6-8a08-e1fd8954d40c"), "Microsoft", "_Exclude_Master_Data_Management_Test_Library"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("f541fb4a-19ff-4a99-8a3c-e2af38abec49"), "Microsoft", "_Exclude_Master_Data_Management_Tests"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("e86e9234-8b95-459d-a9ba-4d901208ca38"), "Microsoft", "_Exclude_Microsoft Dynamics 365 - SmartList"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("672777d5-ab26-4369-b334-6f04256efffd"), "Microsoft", "_Exclude_Onboarding Signals"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("5f92e0d5-a60e-435f-ae85-71ec28dd3e41"), "Microsoft", "_Exclude_PlanConfiguration_"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("0253c250-e019-491f-adf4-e8fd8f10e6b9"), "Microsoft", "_Exclude_PlanConfiguration_ Tests"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("b7174aae-753c-4e71-bacb-d973995dce5e"), "Microsoft", "_Exclude_ReportLayouts"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("87990153-0e35-4e5d-ba61-2e93077d1699"), "Microsoft", "_Exclude_Review_General_Ledger_Entries"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("6cba115c-63f1-4b08-9e0d-8872a86458db"), "Microsoft", "_Exclude_Review_General_Ledger_Entries_Tests"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("fbb56a54-4f3b-4d2f-9330-ed8921ec4ec7"), "Microsoft", "_Exclude_SyncBaseApp_"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("aa54de35-c1ab-4155-8932-ba4f89a2f084"), "Publisher A", "A"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("bb84de35-c1ab-4155-8932-ba4f89a2f084"), "Publisher B", "B"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("054935ad-3a12-4346-9d37-4cb86a6b5c16"), "Vallavan", "Artificial"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("5c702935-f674-4d2e-bfef-a584912ada04"), "Vallavan", "LearnPrism"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("7c031b95-13e9-4b1f-bf98-c6628674a903"), "Vallavan", "M1"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("f8822d7f-4bf3-4c68-91bc-8f084c0a0068"), "Vallavan", "M1"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("52e33235-6fd0-40a6-90cc-046dbe5bafb5"), "Vallavan", "M1"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("7c031b95-13e9-4b1f-bf99-c6628674a903"), "Vallavan", "M1"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("56ef3078-440a-442d-b774-a2760e7bbd23"), "Vallavan", "M2"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("6bd91a6d-9e93-4fd0-a8a3-6fe5d878274c"), "Vallavan", "M2"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("22e33235-6fd0-40a6-90cc-046dbe5bafb5"), "Vallavan", "M2"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("56ef3078-0f0a-442d-b774-a9760e7bbd23"), "Vallavan", "M2"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("96767208-04f2-4eb0-aa14-865edf673aba"), "Vallavan", "M3"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("32e33235-6fd0-40a6-90cc-046dbe5bafb5"), "Vallavan", "M3"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("33e33235-6fd0-40a6-90cc-046dbe5bafb5"), "Vallavan", "M3"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("26767208-04f2-4eb0-aa14-865edf673aba"), "Vallavan", "M4"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("42e33235-6fd0-40a6-90cc-046dbe5bafb5"), "Vallavan", "M4"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("bac59470-a06b-421a-9d24-23e2bc919a3b"), "Vallavan", "ModuleTest-M1"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("abb13ef9-7b3d-4742-86d7-fb2f51e667fb"), "Vallavan", "ModuleTest-M2"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("89bdf422-67c3-458d-9b1c-a17795aed72b"), "Vallavan", "ModuleTest-M3"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("9d48f865-51bd-4933-aa13-8373522fbd0c"), "Vallavan", "ModuleTest-M4"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("92be6479-6af5-48b0-938a-ac0781fa9a5e"), "Vallavan", "ModuleTest2-M1"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("fd3d0b8e-6111-4f87-12fc-1111f3e53a63"), "Vallavan", "ResourceExposurePolicy"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("046c4915-9803-41c1-b3cb-4dcdad4455e7"), "Vallavan", "Test Case"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("bbc59470-a06b-421a-9d24-23e2bc919a3b"), "Vallavan", "tableextension.base"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("abc59470-a06b-421a-9d24-23e2bc919a3b"), "Vallavan", "tableextension.ext2"),
        new global::Vallavan.Syntax.KnownModule(new global::System.Guid("23f8e2bf-22c5-42b9-82e5-1c0260926bfc"), "Vallavan ApS", "MultiPackagePaths Test"),
      });
      // Uses the default Guid equality, which compares all 16 bytes. So ids that differ in a
      // single hex digit, such as 1df65fe8-… and 2df65fe8-…, are distinct keys. Ids that differ
      // only in letter case parse to the same Guid and so to the same key. The dictionary starts
      // with default capacity and grows as entries are added.
      ModuleIndex = new global::System.Collections.Generic.Dictionary<global::System.Guid, global::Vallavan.Syntax.KnownModule>();
      // Copies only the reference that KnownModules.All holds at this moment. No element is
      // enumerated or duplicated, so this step takes constant time whatever the list length. A
      // later change to KnownModules.All is not reflected here.
      AllModules = global::Vallavan.Syntax.KnownModules.All;
      // Must run before the walk below, because the loop moves KnownModules.OverrideModules
      // forward cell by cell. Placed after the loop, this line would read the tail of the cell the
      // walk stopped on, not the tail of the starting list. It is an immediate member access, so a
      // null OverrideModules throws NullReferenceException here, and that fails the type
      // initializer.
      RemainingModules = global::Vallavan.Syntax.KnownModules.OverrideModules.TailOrNull;

      // Walks an F# list one cell at a time. OverrideModules is the current cell and ExtraModules
      // is the cell after it. TailOrNull is null only on the empty list, so the loop stops once
      // the current cell is the empty end of the list. Worked example for [a; b]: it adds a, moves
      // to [b], adds b, moves to [], sees a null tail and stops, so each element is added once. An
      // empty list gives no iterations.
      while (global::Vallavan.Syntax.KnownModules.ExtraModules != null)
      {
        // While ExtraModules is the tail of OverrideModules, a non-null tail means the current
        // cell is not empty. HeadOrDefault then yields a real entry rather than a default value.
        var knownModule = global::Vallavan.Syntax.KnownModules.OverrideModules.HeadOrDefault;
        // Add, not the indexer setter. A repeated id throws ArgumentException here, instead of the
        // later entry silently replacing the earlier one. That exception fails the type
        // initializer.
        global::Vallavan.Syntax.KnownModules.ModulesByIdLookup.Add(knownModule.guidValue, knownModule);
        // Advance the current cell before the next one is recomputed from it. Reversing these two
        // lines would read the tail of the old cell and add the same element twice.
        global::Vallavan.Syntax.KnownModules.OverrideModules = global::Vallavan.Syntax.KnownModules.ExtraModules;
        // Recomputes the look-ahead from the cell just moved to. Trace for [a; b]: after a is
        // added, OverrideModules becomes [b] and this sets ExtraModules to []. After b is added,
        // OverrideModules becomes [] and this sets ExtraModules to null, which ends the loop.
        // Without this line ExtraModules would keep pointing at the same cell, so the next pass
        // would add that head again and Add would throw on the repeated key. When the walk ends,
        // OverrideModules is left on the empty cell and ExtraModules is null.
        global::Vallavan.Syntax.KnownModules.ExtraModules = global::Vallavan.Syntax.KnownModules.OverrideModules.TailOrNull;
      }

      // Must follow the loop. The view wraps the lookup and does not copy it, so any later write
      // to the underlying dictionary would show through ModulesById.
      ModulesById = global::System.Collections.Generic.CollectionExtensions.AsReadOnly<global::System.Guid, global::Vallavan.Syntax.KnownModule>(global::Vallavan.Syntax.KnownModules.ModulesByIdLookup);
      // The indexer throws KeyNotFoundException if this id is absent, so it must match a seed
      // entry exactly. Here that is the "Vallavan" / "Artificial" entry. Changing either this
      // literal or the seed id alone breaks type initialization.
      ArtificialModule = global::Vallavan.Syntax.KnownModules.ModulesById[new global::System.Guid("054935ad-3a12-4346-9d37-4cb86a6b5c16")];
      // Matches only the "System" entry. "System Application" and "System Application Test" have
      // their own ids and are not affected by this lookup.
      SystemModule = global::Vallavan.Syntax.KnownModules.ModulesById[new global::System.Guid("8874ed3a-0643-4247-9ced-7a7002f7135d")];
      // The five fetches run one after another. If this one throws KeyNotFoundException,
      // BaseApplicationModule and ApplicationModule are never assigned. Because the type
      // initializer then fails, no caller can read the partly set fields. These fetches read
      // KnownModules.ModulesById, not the ModulesById field assigned just above, so each
      // hard-coded id must be present in that dictionary when the constructor reaches this point.
      SystemApplicationModule = global::Vallavan.Syntax.KnownModules.ModulesById[new global::System.Guid("63ca2fa4-4f03-4f2b-a480-172fef340d3f")];
      // Matches the "Microsoft" / "Base Application" entry. "Base64 Convert" and "Basic
      // Experience" are separate modules with unrelated ids.
      BaseApplicationModule = global::Vallavan.Syntax.KnownModules.ModulesById[new global::System.Guid("437dbf0e-84ff-417a-965d-ed2bb9650972")];
      // Two entries are named "Application": "Default publisher" with 7d083a08-… and "Microsoft"
      // with c1335042-…. This id picks the "Microsoft" one.
      ApplicationModule = global::Vallavan.Syntax.KnownModules.ModulesById[new global::System.Guid("c1335042-3002-4257-bf8a-75c898ccb1b8")];
    }
  }
}
