-- The report catalogue of ReportProxy: one row per report, language and type, with its file
-- (url), its parameter file (urlParameter) and the report file itself (rptFile) once saved.
-- SaveRptToDb's six-value INSERT relies on this column order.
CREATE TABLE Reports (
    reportName varchar(100) NOT NULL,
    typeName varchar(100),
    language varchar(10),
    url varchar(260),
    urlParameter varchar(260),
    rptFile image
);
