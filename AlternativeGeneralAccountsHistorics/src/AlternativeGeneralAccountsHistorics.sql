-- The tables the alternative general accounts historics window reads: the current book year
-- and the number of alternative schemes (Parameter), the periods of each book year (Period,
-- BOOKYEAR a string like HUIDIG_BOEKJAAR), and the alternative general accounts the account
-- search lists.
CREATE TABLE Parameter (
    SEQ int NOT NULL,
    HUIDIG_BOEKJAAR varchar(4) NOT NULL,
    ALTERNATIVE_ACCOUNTS_YN tinyint NOT NULL
);
CREATE TABLE Period (
    BOOKYEAR varchar(4) NOT NULL,
    PERIOD_ID int NOT NULL,
    PERIOD_BEGIN datetime NOT NULL
);
CREATE TABLE AlternativeGeneralAccount (
    CODE varchar(10) NOT NULL,
    DESCRIPTION varchar(100)
);
