-- The program's database, its user and a few sample rows. Loaded afresh with: mysql < db/schema.sql
DROP DATABASE IF EXISTS dat_control_system;
CREATE DATABASE dat_control_system CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'dat'@'localhost' IDENTIFIED BY 'dat';
GRANT ALL PRIVILEGES ON dat_control_system.* TO 'dat'@'localhost';
USE dat_control_system;

CREATE TABLE civilUsers (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    username VARCHAR(50) NOT NULL UNIQUE
);

CREATE TABLE personReg (
    CPR VARCHAR(11) PRIMARY KEY,
    firstname VARCHAR(50) NOT NULL,
    lastname VARCHAR(50) NOT NULL,
    DOB VARCHAR(10) NOT NULL,
    ownerID INT NOT NULL,
    FOREIGN KEY (ownerID) REFERENCES civilUsers (ID)
);

CREATE TABLE carReg (
    plate VARCHAR(10) PRIMARY KEY,
    brand VARCHAR(50) NOT NULL,
    model VARCHAR(50) NOT NULL,
    ownerCPR VARCHAR(11) NOT NULL
);

CREATE TABLE policeUsers (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    username VARCHAR(50) NOT NULL UNIQUE
);

CREATE TABLE police_calls (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    officers VARCHAR(255) NOT NULL DEFAULT '',
    active TINYINT(1) NOT NULL DEFAULT 1
);

INSERT INTO civilUsers (username) VALUES ('borger');
INSERT INTO personReg (CPR, firstname, lastname, DOB, ownerID) VALUES
    ('0101901234', 'Jens', 'Hansen', '01-01-1990', 1),
    ('1505855678', 'Mette', 'Jensen', '15-05-1985', 1);
INSERT INTO policeUsers (username) VALUES ('A1'), ('A12');
INSERT INTO police_calls (officers, active) VALUES ('', 1), (',A12', 1);
