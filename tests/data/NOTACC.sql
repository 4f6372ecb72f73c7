-- A database that is not an Accpac company.
CREATE TABLE CUSTOMERS (ID INT, NAME VARCHAR(40));
