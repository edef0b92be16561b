public sealed partial class RequestsContext : Entitas.Context<RequestsEntity> {

    /// <summary>
    /// Builds the context with one slot per lookup index, a starting creation index of 0, SafeAERC
    /// reference counting, and a factory for new entities.
    /// </summary>
    public RequestsContext()
        : base(
            RequestsComponentsLookup.TotalComponents,
            0,
            new Entitas.ContextInfo(
                "Requests",
                RequestsComponentsLookup.componentNames,
                RequestsComponentsLookup.componentTypes
            ),
            (entity) => new Entitas.SafeAERC(entity),
            () => new RequestsEntity()
        ) {
    }

    /// <summary>
    /// The single entity flagged PrewarmAssetsRequest, or null; GetSingleEntity throws if more than
    /// one entity holds the flag.
    /// </summary>
    public RequestsEntity prewarmAssetsRequestEntity { get { return GetGroup(RequestsMatcher.PrewarmAssetsRequest).GetSingleEntity(); } }

    public bool isPrewarmAssetsRequest {
        get { return prewarmAssetsRequestEntity != null; }
        set {
            var entity = prewarmAssetsRequestEntity;
            // Acts only on a change, so setting true when the entity exists, or false when none
            // does, does nothing. True creates a new entity that holds only the flag, and false
            // destroys the whole entity that holds it.
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isPrewarmAssetsRequest = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }
}
