CREATE TABLE dbo.cisvyk (
    vkod CHAR(5) NOT NULL PRIMARY KEY,
    nazev NVARCHAR(60)
);

CREATE TABLE dbo.agentura (
    idAgentury UNIQUEIDENTIFIER NOT NULL PRIMARY KEY,
    nazev NVARCHAR(60)
);

CREATE TABLE dbo.poukaz (
    idPoukazu UNIQUEIDENTIFIER NOT NULL PRIMARY KEY
);

CREATE TABLE dbo.poukazvyk (
    idVety UNIQUEIDENTIFIER NOT NULL PRIMARY KEY,
    idPoukazu UNIQUEIDENTIFIER,
    porcislo INT NOT NULL,
    vkod CHAR(5) NOT NULL,
    nazev NVARCHAR(60),
    frekvence NVARCHAR(40),
    poznamka NTEXT,
    datumy NTEXT
);
