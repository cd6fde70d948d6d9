namespace Web.API.Model.Files
{
    /// <summary>
    /// Transaction type of a document type, as the API gives it.
    /// </summary>
    public enum TransactionType
    {
        Standard,
        Order,
        StockTransfer,
        Fabrication,
        Budgeting
    }

    /// <summary>
    /// Entity type as the API takes and gives it; None: not sent.
    /// </summary>
    public enum EntityType
    {
        None,
        Customer,
        Supplier,
        CustomerAndSupplier,
        Other
    }

    /// <summary>
    /// Article type as the API takes it; None: not sent.
    /// </summary>
    public enum ArticleType
    {
        None,
        Regular,
        Magazine,
        Book,
        Matrix,
        Composition
    }

    /// <summary>
    /// Price used by the tables of a service zone.
    /// </summary>
    public enum eTablePriceType
    {
        Default,
        SalesPrice1,
        SalesPrice2,
        SalesPrice3,
        SalesPrice4,
        SalesPrice5,
        SalesPrice6,
        SalesPrice7,
        SalesPrice8,
        SalesPrice9,
        AverageCost,
        NetCost,
        GrossCost
    }

    /// <summary>
    /// Electronic payment service of a payment type.
    /// </summary>
    public enum eElectronicPaymentType
    {
        None,
        MBWay
    }
}
