-- The database the program starts with (SQLite, through the Jet stand-in in stubs/Jet): the
-- tables of SalesVisionDataSet.xsd, one Settings row and a few expense and receipt categories.

CREATE TABLE Settings (
    SettingID INTEGER PRIMARY KEY AUTOINCREMENT,
    CompanyName TEXT,
    Activity TEXT,
    Address TEXT,
    PostalCode TEXT,
    City TEXT,
    Phone TEXT,
    Fax TEXT,
    Email TEXT,
    TaxNumber TEXT,
    TaxOffice TEXT,
    Logo BLOB
);
CREATE TABLE Periods (
    PeriodID INTEGER PRIMARY KEY AUTOINCREMENT,
    PeriodName TEXT,
    IsDefault BOOLEAN
);
CREATE TABLE Customers (
    CustomerID INTEGER PRIMARY KEY AUTOINCREMENT,
    CustomID TEXT,
    LastName TEXT,
    FirstName TEXT,
    FatherFirstName TEXT,
    Email TEXT,
    HomeAddress TEXT,
    HomePostalCode TEXT,
    HomeCity TEXT,
    HomeCountry TEXT,
    HomePhone TEXT,
    WorkAddress TEXT,
    WorkPostalCode TEXT,
    WorkCity TEXT,
    WorkCountry TEXT,
    WorkPhone TEXT,
    MobilePhone TEXT
);
CREATE TABLE ExpenseCategories (
    ExpenseCategoryID INTEGER PRIMARY KEY AUTOINCREMENT,
    ExpenseCategoryName TEXT
);
CREATE TABLE ReceiptCategories (
    ReceiptCategoryID INTEGER PRIMARY KEY AUTOINCREMENT,
    ReceiptCategoryName TEXT
);
CREATE TABLE Businesses (
    BusinessID INTEGER PRIMARY KEY AUTOINCREMENT,
    PeriodID INTEGER NOT NULL REFERENCES Periods(PeriodID),
    BusinessName TEXT,
    Description TEXT
);
CREATE TABLE HistoricalSalesForecast (
    HistoricalSalesForecastID INTEGER PRIMARY KEY AUTOINCREMENT,
    BusinessID INTEGER NOT NULL REFERENCES Businesses(BusinessID),
    AJanuary DOUBLE, AFebruary DOUBLE, AMarch DOUBLE, AApril DOUBLE, AMay DOUBLE, AJune DOUBLE,
    AJuly DOUBLE, AAugust DOUBLE, ASeptember DOUBLE, AOctober DOUBLE, ANovember DOUBLE,
    ADecember DOUBLE, BJanuary DOUBLE, BFebruary DOUBLE, BMarch DOUBLE, BApril DOUBLE, BMay DOUBLE,
    BJune DOUBLE, BJuly DOUBLE, BAugust DOUBLE, BSeptember DOUBLE, BOctober DOUBLE, BNovember DOUBLE,
    BDecember DOUBLE, ATrimester1 DOUBLE, ATrimester2 DOUBLE, ATrimester3 DOUBLE, ATrimester4 DOUBLE,
    BTrimester1 DOUBLE, BTrimester2 DOUBLE, BTrimester3 DOUBLE, BTrimester4 DOUBLE,
    ATrimestersAvg DOUBLE, BTrimestersAvg DOUBLE, ATrimester1Forecast DOUBLE,
    ATrimester2Forecast DOUBLE, ATrimester3Forecast DOUBLE, ATrimester4Forecast DOUBLE
);
CREATE TABLE MarketTrendSalesForecast (
    MarketTrendSalesForecastID INTEGER PRIMARY KEY AUTOINCREMENT,
    BusinessID INTEGER NOT NULL REFERENCES Businesses(BusinessID),
    AJanuary DOUBLE, AFebruary DOUBLE, AMarch DOUBLE, AApril DOUBLE, AMay DOUBLE, AJune DOUBLE,
    AJuly DOUBLE, AAugust DOUBLE, ASeptember DOUBLE, AOctober DOUBLE, ANovember DOUBLE,
    ADecember DOUBLE, BJanuary DOUBLE, BFebruary DOUBLE, BMarch DOUBLE, BApril DOUBLE, BMay DOUBLE,
    BJune DOUBLE, BJuly DOUBLE, BAugust DOUBLE, BSeptember DOUBLE, BOctober DOUBLE, BNovember DOUBLE,
    BDecember DOUBLE, ATrimester1 DOUBLE, ATrimester2 DOUBLE, ATrimester3 DOUBLE, ATrimester4 DOUBLE,
    BTrimester1 DOUBLE, BTrimester2 DOUBLE, BTrimester3 DOUBLE, BTrimester4 DOUBLE,
    ATrimestersAvg DOUBLE, BTrimestersAvg DOUBLE, Trimester1Forecast DOUBLE,
    Trimester2Forecast DOUBLE, Trimester3Forecast DOUBLE, Trimester4Forecast DOUBLE,
    InitialForecastSt DOUBLE, ForecastSt1 DOUBLE, ForecastSt2 DOUBLE, ForecastSt3 DOUBLE,
    ForecastSt4 DOUBLE, InitialTrend DOUBLE, Trend1 DOUBLE, Trend2 DOUBLE, Trend3 DOUBLE,
    Trend4 DOUBLE, TrendForecast1 DOUBLE, TrendForecast2 DOUBLE, TrendForecast3 DOUBLE,
    TrendForecast4 DOUBLE
);
CREATE TABLE ProductionCostForecast (
    ProductionCostForecastID INTEGER PRIMARY KEY AUTOINCREMENT,
    BusinessID INTEGER NOT NULL REFERENCES Businesses(BusinessID),
    RawMaterials DOUBLE, SupportingMaterials DOUBLE, PackingMaterialsPurchase DOUBLE,
    MaterialsPurchase DOUBLE, Transportation DOUBLE, Weighting DOUBLE, Insurance DOUBLE,
    SpecialCosts DOUBLE, MaintenanceExpenses DOUBLE, Total1 DOUBLE, RegularFees DOUBLE,
    ExceptionalFees DOUBLE, WorkCost DOUBLE, Deprecation DOUBLE, MaintenanceRepair DOUBLE,
    UseRights DOUBLE, IndustryExpenses DOUBLE, Total2 DOUBLE, FinalTotal DOUBLE
);
CREATE TABLE MonthlyExpensesForecast (
    MonthlyExpensesForecastID INTEGER PRIMARY KEY AUTOINCREMENT,
    BusinessID INTEGER NOT NULL REFERENCES Businesses(BusinessID),
    ExpenseDescription TEXT,
    January DOUBLE, February DOUBLE, March DOUBLE, April DOUBLE, May DOUBLE, June DOUBLE, July DOUBLE,
    August DOUBLE, September DOUBLE, October DOUBLE, November DOUBLE, December DOUBLE,
    RowTotal DOUBLE
);
CREATE TABLE MonthlyRevenuesForecast (
    MonthlyRevenuesForecastID INTEGER PRIMARY KEY AUTOINCREMENT,
    BusinessID INTEGER NOT NULL REFERENCES Businesses(BusinessID),
    RevenueDescription TEXT,
    UnitPrice DOUBLE, January DOUBLE, February DOUBLE, March DOUBLE, April DOUBLE, May DOUBLE,
    June DOUBLE, July DOUBLE, August DOUBLE, September DOUBLE, October DOUBLE, November DOUBLE,
    December DOUBLE
);
CREATE TABLE TotalCostForecast (
    TotalCostForecastID INTEGER PRIMARY KEY AUTOINCREMENT,
    BusinessID INTEGER NOT NULL REFERENCES Businesses(BusinessID),
    Accounting DOUBLE, Computerization DOUBLE, Headship DOUBLE, ExternalPartnersFees DOUBLE,
    TotalFees DOUBLE, DEH DOUBLE, OTE DOUBLE, Watering DOUBLE, Heating DOUBLE, Cleaning DOUBLE,
    TotalCommandExpenses DOUBLE, EmployeesInsurance1 DOUBLE, TotalOperationalCommandExpenses DOUBLE,
    Total4 DOUBLE, SellersFees DOUBLE, MarketingServices DOUBLE, DistributionServices DOUBLE,
    PromotionStaffWages DOUBLE, DistributionTransportaionExpenses DOUBLE,
    WarehousesOfficesRents DOUBLE, PromotionExpenses DOUBLE, EmployeesInsurance2 DOUBLE,
    SellingExpenses DOUBLE, Total5 DOUBLE, MachineDamage DOUBLE, VehiclesDamage DOUBLE, Fines DOUBLE,
    CharityPurposes DOUBLE, FinancialPenalties DOUBLE, JudicialExpenses DOUBLE,
    ExtraordinaryExpenses DOUBLE, Total6 DOUBLE, FinalTotal DOUBLE
);
CREATE TABLE ProfitForecast (
    ProfitForecastID INTEGER PRIMARY KEY AUTOINCREMENT,
    BusinessID INTEGER NOT NULL REFERENCES Businesses(BusinessID),
    Turnover DOUBLE, SalesCost DOUBLE, GrossProfit DOUBLE, AdministrativeExpenses DOUBLE,
    SellingExpenses DOUBLE, ExceptionalIncomes DOUBLE, ExceptionalExpenses DOUBLE, FinalTotal DOUBLE
);
CREATE TABLE EconomicIndicators (
    EconomicIndicatorsID INTEGER PRIMARY KEY AUTOINCREMENT,
    BusinessID INTEGER NOT NULL REFERENCES Businesses(BusinessID),
    CurrentAssets DOUBLE, ShortTermObligations DOUBLE, Stocks DOUBLE, AverageStocks DOUBLE,
    SoldCost DOUBLE, Sales DOUBLE, ProfitBeforeInterests DOUBLE, ProfitBeforeTaxes DOUBLE,
    GrossProfit DOUBLE, EmployeedFunds DOUBLE, OwnFunds DOUBLE, TotalObligations DOUBLE,
    PassiveTotal DOUBLE, AnnualCreditSales DOUBLE, AnnualCreditPurchases DOUBLE,
    AverageCustomersBalance DOUBLE, AverageSuppliersBalance DOUBLE, Indicator1 DOUBLE,
    Indicator2 DOUBLE, Indicator3 DOUBLE, Indicator4 DOUBLE, Indicator5 DOUBLE, Indicator6 DOUBLE,
    Indicator7 DOUBLE, Indicator8 DOUBLE, Indicator9 DOUBLE, Indicator10 DOUBLE, Indicator11 DOUBLE,
    Indicator12 DOUBLE
);
CREATE TABLE Expenses (
    ExpenseID INTEGER PRIMARY KEY AUTOINCREMENT,
    ExpenseDate DATETIME,
    documentNo TEXT,
    Amount DECIMAL,
    ExpenseCategoryID INTEGER REFERENCES ExpenseCategories(ExpenseCategoryID),
    Description TEXT
);
CREATE TABLE Receipts (
    ReceiptID INTEGER PRIMARY KEY AUTOINCREMENT,
    SerialNumber INTEGER,
    PaymentDate DATETIME,
    Amount DECIMAL,
    CustomerID INTEGER REFERENCES Customers(CustomerID),
    ReceiptCategoryID INTEGER REFERENCES ReceiptCategories(ReceiptCategoryID),
    Description TEXT
);

INSERT INTO Settings (CompanyName, Activity, Address, PostalCode, City, Phone, Fax, Email, TaxNumber, TaxOffice)
VALUES ('Η επιχείρησή μου', '', '', '', '', '', '', '', '', '');
INSERT INTO ExpenseCategories (ExpenseCategoryName) VALUES ('Ενοίκια'), ('Μισθοδοσία'), ('Λογαριασμοί'), ('Αναλώσιμα'), ('Διάφορα');
INSERT INTO ReceiptCategories (ReceiptCategoryName) VALUES ('Πωλήσεις'), ('Παροχή υπηρεσιών'), ('Διάφορα');
