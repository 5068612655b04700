-- Schema for the Weather page's place search (AddressesService.GetSearchResultsFromSQL).
-- The code runs "select * from AllCountriesInfoTable where CITY|POSTAL_CODE like @SearchText ..."
-- and reads the row with GetString(0..5), so the column order is fixed and every column is text:
-- country, postal code, city, state, latitude, longitude.
CREATE DATABASE IF NOT EXISTS AllCountriesInfo CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;

USE AllCountriesInfo;

CREATE TABLE IF NOT EXISTS AllCountriesInfoTable
(
    COUNTRY     VARCHAR(2)   NOT NULL,
    POSTAL_CODE VARCHAR(20)  NOT NULL,
    CITY        VARCHAR(180) NOT NULL,
    STATE       VARCHAR(100) NOT NULL,
    LATITUDE    VARCHAR(20)  NOT NULL,
    LONGITUDE   VARCHAR(20)  NOT NULL,
    INDEX IX_CITY (CITY),
    INDEX IX_POSTAL_CODE (POSTAL_CODE)
) CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;
